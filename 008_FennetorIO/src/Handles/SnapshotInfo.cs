/*
 * Holds the description of one snapshot as a mutable record: its store index, several identifier
 * strings, the operating and service machine names, attribute flags, volume size, creation time,
 * whether the store has a volume, and an attached file system object. Each property is a plain
 * get/set over its own backing field with no validation or cross-checks, so the values are only as
 * consistent as whatever code fills them in. ToString labels the snapshot by its creation time
 * alone.
 */
using System;
using Fennetor.IO.Handles.Native;

namespace Fennetor.IO.Handles
{
    public class SnapshotInfo
    {
        private uint _storeIndex;
        private string _storeDescIdentifier;
        private string _shadowCopyIdentifier;
        private string _shadowCopySetIdentifier;
        private string _volumeIdentifier;
        private string _storeVolumeIdentifier;
        private string _operatingMachine;
        private string _serviceMachine;
        private SnapshotAttributeFlags _attrFlags;
        private ulong _volumeSize;
        /// <summary>
        /// Until set, this stays at default(DateTime), which is DateTime.MinValue, and ToString
        /// then prints that value.
        /// </summary>
        private DateTime _createTime;
        /// <summary>
        /// False until set; nothing here ties it to VolumeSize or VolumeIdentifier.
        /// </summary>
        private bool _storeHasVolume;
        /// <summary>
        /// Stays null until assigned, so callers reading FsInfo must allow for a missing file
        /// system.
        /// </summary>
        private IFileSystem _fsInfo;

        public uint StoreIndex
        {
            get { return _storeIndex; }
            set { _storeIndex = value; }
        }

        public string StoreDescriptorIdentifier
        {
            get { return _storeDescIdentifier; }
            set { _storeDescIdentifier = value; }
        }
        public string ShadowCopyIdentifier
        {
            get { return _shadowCopyIdentifier; }
            set { _shadowCopyIdentifier = value; }
        }

        public string ShadowCopySetIdentifier
        {
            get { return _shadowCopySetIdentifier; }
            set { _shadowCopySetIdentifier = value; }
        }

        public string VolumeIdentifier
        {
            get { return _volumeIdentifier; }
            set { _volumeIdentifier = value; }
        }

        public string StoreVolumeIdentifier
        {
            get { return _storeVolumeIdentifier; }
            set { _storeVolumeIdentifier = value; }
        }

        public string OperatingMachine
        {
            get { return _operatingMachine; }
            set { _operatingMachine = value; }
        }

        public string ServiceMachine
        {
            get { return _serviceMachine; }
            set { _serviceMachine = value; }
        }

        public SnapshotAttributeFlags Flags
        {
            get { return _attrFlags; }
            set { _attrFlags = value; }
        }

        public ulong VolumeSize
        {
            get {return _volumeSize;}
            set{_volumeSize = value;}
        }

        public DateTime CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }

        public bool StoreHasVolume
        {
            get { return _storeHasVolume; }
            set { _storeHasVolume = value; }
        }

        public IFileSystem FsInfo
        {
            get { return _fsInfo; }
            set { _fsInfo = value; }
        }

        public override string ToString()
        {
            // The interpolation formats CreateTime with the current culture, so the same snapshot
            // can print differently on machines with other culture settings.
            return $"Snapshot from {CreateTime}";
        }
    }
}

/*
 * Bundles what is known about a disk or image to be opened: a numeric id, an image path, a device
 * type, and optional decryption parameters, partition list and disk information. Every value is
 * set once in a constructor and exposed through a getter-only property; the shorter constructor
 * forwards to the full one with DeviceType.Unsupported and null decryption parameters and
 * partitions.
 */
using System.Collections.Generic;
using Fennetor.Core.DataModel.Disk;
using Fennetor.Core.DataModel.Encryption;

namespace Fennetor.IO.Handles.Native
{
    public class DiskHandleDescription
    {
        /// <summary>
        /// A disk id of -1 for an unknown disk; neither constructor checks for it or substitutes
        /// it.
        /// </summary>
        public const int DiskIdUnknown = -1;

        private readonly int _diskId;
        private readonly string _imagePath;
        private readonly DeviceType _diskType;
        private readonly IDecryptionParameters _knownParams;
        private readonly IList<DriveFileSystemInfo> _knownPartitions;
        private readonly IDiskInformation _diskInfo;

        public int DiskId => _diskId;
        public string ImagePath => _imagePath;
        public DeviceType Type => _diskType;
        public IDecryptionParameters DecryptionParams => _knownParams;
        /// <summary>
        /// The readonly field fixes only the reference, so the same list passed in is handed out
        /// here, and its contents can still change through either side.
        /// </summary>
        public IList<DriveFileSystemInfo> Partitions => _knownPartitions;
        public IDiskInformation DiskInfo => _diskInfo;

        public DiskHandleDescription(int diskId, string imagePath, IDiskInformation diskInfo = null) 
            : this(diskId, imagePath,DeviceType.Unsupported, null, null, diskInfo)
        {

        }

        public DiskHandleDescription(int diskId, string imagePath, DeviceType deviceType,
            IDecryptionParameters knownParams = null, IList<DriveFileSystemInfo> knownPartitions = null, 
            IDiskInformation diskInfo = null)
        {
            _diskId = diskId;
            _imagePath = imagePath;
            _diskType = deviceType;
            _knownParams = knownParams;
            _knownPartitions = knownPartitions;
            _diskInfo = diskInfo;
        }
    }
}

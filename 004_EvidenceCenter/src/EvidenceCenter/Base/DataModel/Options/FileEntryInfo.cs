/*
 * Captures a file node's full path, native address, parent address and folder flag as a plain
 * record. The record can be stored by protobuf-net through the numbered properties, or by .NET
 * binary serialization through the backing fields.
 */
using System;
using ProtoBuf;

namespace EvidenceCenter.Base.DataModel.Options
{
    [ProtoContract]
    [Serializable]
    public class FileEntryInfo
    {
        private string path;
        private ulong addr;
        private ulong parentAddr;
        private bool isFolder;
        /// <summary>
        /// Has no ProtoMember and is marked NonSerialized, so it comes back null after either kind
        /// of deserialization.
        /// </summary>
        [NonSerialized]
        internal string label;

        /// <summary>
        /// Numbers 1 to 4 define the protobuf wire layout; renumbering them breaks reading
        /// previously stored entries.
        /// </summary>
        [ProtoMember(1, Name = "Path")]
        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
            }
        }

        [ProtoMember(2, Name = "Addr")]
        public ulong Addr
        {
            get
            {
                return addr;
            }
            set 
            {
                addr = value;
            }
        }

        [ProtoMember(3, Name = "ParentAddr")]
        public ulong ParentAddr
        {
            get 
            {
                return parentAddr;
            }
            set
            {
                parentAddr = value;
            }
        }

        [ProtoMember(4, Name = "IsFolder")]
        public bool IsFolder
        {
            get 
            {
                return isFolder;
            }
            set
            {
                isFolder = value;
            }
        }

        public FileEntryInfo(IFileNode node)
        {
            Path = node.FullPath2();
            Addr = node.NativeAddress();
            ParentAddr = node.NativeParentAddress();
            // The node must also implement IPathEntry, otherwise this cast throws
            // InvalidCastException.
            IsFolder = ((IPathEntry)node).IsDirectory();
        }

        /// <summary>
        /// Lets deserializers create an empty instance before filling the properties.
        /// </summary>
        public FileEntryInfo()
        {
        }
    }
}

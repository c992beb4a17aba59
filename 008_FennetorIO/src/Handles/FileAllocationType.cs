using System;

namespace Fennetor.IO.Handles
{
    [Serializable]
    [Flags()]
    public enum FileAllocationType
    {
        /// <summary>
        /// Flags values; a file can combine states such as Deleted with Recycled or Restored.
        /// </summary>
        Unknown =   0,
        Allocated = 1,
        Deleted = 2,
        UsedOnce = 4,
        NotUsed = 8,
        Compressed = 16,
        Orphan = 32,
        Ext4Index = 64,
        Recycled = 128,
        Restored = 256,
        /// <summary>
        /// States of an in-memory process entry (FileInfoDto): exited, or still running. Their
        /// numbers follow no stored source; they are the next free bits.
        /// </summary>
        Closed = 512,
        InUse = 1024,
        Reparse = 2048,
        Junction = 4096,
        FILE_ATTRIBUTE_RESIDENT = 8192
    }
}

/*
 * Partition state flags, including encryption markers and two composite values. The composite
 * values are masks built from the single bits above them.
 */
using System;

namespace Fennetor.IO.Handles
{
    [Serializable]
    [Flags]
    public enum VolumePartitionFlag
    {
        None = 0,

        Allocated = 1,

        Unallocated = 2,

        Metadata =  4,

        ProcessMemory = 8,

        Bitlocker =  16,

        McAfee = 32,

        FileVault = 64,

        Pgp = 128,

        Symantec = 256,

        EncryptedContainer = 512,

        Luks = 1024,

        /// <summary>
        /// 2032 = 16+32+64+128+256+512+1024, so this mask covers Bitlocker through Luks.
        /// </summary>
        AllEncrypted = 2032,

        /// <summary>
        /// 63 = 1+2+4+8+16+32, so All covers Allocated through McAfee. It includes Bitlocker and
        /// McAfee but not FileVault or any later bit.
        /// </summary>
        All = 63,
        Bootable = 2048,
        Extended = 4096,
        Dynamic = 8192,
        Lvm = 16384,
        Raid = 32768,
        StorageSpace = 65536,
        ApfsContainer = 131072,
        ZfsPool = 262144,
        Primary = 524288,
        Logical = 1048576,
        MemoryMapped = 2097152
    }
}

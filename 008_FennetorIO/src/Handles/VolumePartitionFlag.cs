using System;

namespace Fennetor.IO.Handles
{
    /// <summary>
    /// Flags enum; values are serialized.
    /// </summary>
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
        /// 2032 is 16+32+64+128+256+512+1024, the bits from Bitlocker to Luks.
        /// </summary>
        AllEncrypted = 2032,

        /// <summary>
        /// 63 is the bits from Allocated to McAfee; it does not include FileVault and above.
        /// </summary>
        All = 63
    }
}

/*
 * File system types as single bits in a long, so values above bit 31 still fit. Each member takes
 * the next power of two from NTFS = 0x1 up to BerlaIVe = 0x4000000000. NotSupported is -1, and
 * Apfs is an alias of APFS. The type has no [Flags] attribute, so ToString on a combination of
 * bits does not list member names.
 */
namespace Fennetor.IO.Handles
{
    public enum FileSystemType : long
    {
        /// <summary>
        /// -1 has every bit set, so a bitwise AND of any member with NotSupported returns that
        /// member unchanged.
        /// </summary>
        NotSupported    = -1,
        NTFS            = 0x1,
        FAT12           = 0x2,
        FAT16           = 0x4,
        FAT32           = 0x8,
        BSD             = 0x10,
        FFS1B           = 0x020,
        UFS2            = 0x40,
        Ext2            = 0x80,
        Ext3            = 0x100,
        Swap            = 0x200,
        Raw             = 0x400,
        Iso9660         = 0x800,
        HFS             = 0x1000,
        ExtFAT          = 0x2000,
        L01             = 0x4000,
        Yaffs2          = 0x8000,
        Ext4            = 0x10000,
        NtfsCtr         = 0x20000,
        Tar             = 0x40000,
        Ab              = 0x80000,
        Lx01            = 0x100000,
        ITunes          = 0x200000,
        ITunes10        = 0x400000,
        AD1             = 0x800000,
        Zip             = 0x1000000,
        APFS            = 0x2000000,
        Twrp            = 0x4000000,
        MiuiSingle      = 0x8000000,
        Miui            = 0x10000000,
        Huawei          = 0x20000000,
        F2fs            = 0x40000000,
        /// <summary>
        /// 0x80000000 is larger than int.MaxValue, which is why the enum uses long.
        /// </summary>
        Archive         = 0x80000000,
        AFF4            = 0x100000000,
        APFSLocked      = 0x200000000,
        Dar             = 0x400000000,
        Btrfs           = 0x800000000,
        ConcordanceLoadFile = 0x1000000000,
        Xfs             = 0x2000000000,
        BerlaIVe        = 0x4000000000,
        /// <summary>
        /// Alias with the same value as APFS (0x2000000).
        /// </summary>
        Apfs = APFS
    };
}

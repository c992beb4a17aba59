/*
 * Serializable catalogue of evidence source types with explicit integer values. Values 23, 27 and
 * 59 are skipped, and some members share a value with another name. Because serialized data holds
 * the number, changing a member's number changes what stored values map to. Several formats appear
 * twice under different names with different numbers, so a comparison against one does not match
 * the other.
 */
using System;

namespace Fennetor.IO.Handles
{

    [Serializable]
    public enum DeviceType
    {
        /// <summary>
        /// Logical device that was not connected using USB
        /// </summary>
        Fixed = 0,
        /// <summary>
        /// Logical devic that was connected using USB
        /// </summary>
        Removable = 1,
        /// <summary>
        /// forensic image in E01 format
        /// </summary>
        E01 = 2,
        /// <summary>
        /// raw memory image
        /// </summary>
        RAM = 3,
        /// <summary>
        /// raw image
        /// </summary>
        DD = 4,
        /// <summary>
        /// Unsupported (5) and Unknown (71) are separate values.
        /// </summary>
        Unsupported = 5,
        /// <summary>
        /// A folder with unstructured content
        /// </summary>
        SingleFolder = 6,
        AFF = 7,
        UFED = 8,
        /// <summary>
        /// Hiberfil is 9 and HiberFile is 82. These are different values despite the near-identical
        /// names.
        /// </summary>
        Hiberfil = 9,
        /// <summary>
        /// PageFile further down is an alias of this member, so both names have value 10 and
        /// compare equal.
        /// </summary>
        Pagefile = 10,
        /// <summary>
        /// Logical device that  is running on a "live" system as a service 
        /// </summary>
        LocalLogical =  11,
        /// <summary>
        /// Physical   device that is running on a "live" system as a service 
        /// </summary>
        LocalPhysical = 12,
        /// <summary>
        /// Virtual dis image 
        /// </summary>
        VDI = 13,
        /// <summary>
        /// Disk image archived using Apple's  proprietary archiving format
        /// </summary>
        DMG = 14,
        LX01 = 15,
        RamWindows7X86 = 16,
        RamWindows7X86_64 = 17,
        RamLinuxArm = 18,
        RamLinuxX86 = 19,
        RamLinuxX86_64 = 20,
        RamLinuxX86Pae = 21,
        /// <summary>
        /// ITunesBackup further down is an alias of this value (22). Enum.ToString may return
        /// either name.
        /// </summary>
        iTunesBackup = 22,
        /// <summary>
        /// Value 23 is skipped. Vhd (24) and VhdImage (116) are distinct values.
        /// </summary>
        Vhd = 24,
        Xva = 25,
        UFEDLogical = 26,
        /// <summary>
        /// Value 27 is skipped, so UFEDLogical = 26 is followed by UfedXml = 28.
        /// </summary>
        UfedXml = 28,
        Ab = 29,
        Blackberry = 30,
        iTunesBackupEncrypted = 31,
        BelkaImage = 32,
        iTunes10 = 33,
        iTunes10Encrypted = 34,
        L01 = 35,
        Ex01 = 36,
        AD1 = 37,
        /// <summary>
        /// Members here are not listed in numeric order. 14393 is 38, 15063 is 41, and the 64-bit
        /// variants are 39 and 40.
        /// </summary>
        RamWindows10X86_14393 = 38,
        RamWindows10X86_15063 = 41,
        RamWindows10X86_14393_64 = 39,
        RamWindows10X86_15063_64 = 40,
        Zip = 42,
        Ofb = 43,
        DMGEncrypted = 44,
        Tar = 45,
        RamWindows7X86Pae = 46,
        Twrp = 47,
        LocalFolder = 48,
        MiuiSingle = 49,
        MiuiSingleEncrypted = 50,
        Miui = 51,
        MiuiEncrypted = 52,
        Huawei = 53,
        HuaweiEncrypted = 54,
        Archive = 55,
        AFF4 = 56,
        Dar = 57,
        Aff4Single = 58,
        /// <summary>
        /// Value 59 is skipped.
        /// </summary>
        AdbEncryptedBackup = 60,
        LocalDisk = 61,
        MappedDisk = 62,
        ConcordanceLoadFile = 63,

        VolatilityRam = 64,
        BerlaIVe = 65,
        Android = 66,
        Disk = 67,
        LogicalDrive = 68,
        TarGzPart = 69,
        ZipPart = 70,
        /// <summary>
        /// Unknown is 71. It is not the zero default, which is Fixed.
        /// </summary>
        Unknown = 71,
        Folder = 72,
        RemoteDevice = 73,
        DISK_TYPE_IMAGE_ANON_SPARSE = 74,
        DISK_TYPE_IMAGE_ANON_RAWDATA = 75,
        DISK_TYPE_RAID = 76,
        Private = 77,
        VFS = 78,
        IosDevice = 79,
        IosBackup = 80,
        MemoryDump = 81,
        HiberFile = 82,
        /// <summary>
        /// Alias of Pagefile (10), not a new value.
        /// </summary>
        PageFile = Pagefile,
        CrashDump = 83,
        VmemFile = 84,
        LimeDump = 85,
        ElfCore = 86,
        VmssFile = 87,
        BinDump = 88,
        AndroidMemoryDump = 89,
        IosMemoryDump = 90,
        MacMemoryDump = 91,
        LinuxMemoryDump = 92,
        ProcessDump = 93,
        VirtualMachineMemory = 94,
        AffImage = 95,
        AndroidBackup = 96,
        AndroidDevice = 97,
        AndroidPhysicalImage = 98,
        AndroidFileSystem = 99,
        AndroidAdbBackup = 100,
        AndroidAgent = 101,
        AndroidChipOff = 102,
        AndroidUserData = 103,
        RemovableDrive = 104,
        ZipArchive = 105,
        TarArchive = 106,
        SevenZipArchive = 107,
        RarArchive = 108,
        GzArchive = 109,
        TgzArchive = 110,
        Bz2Archive = 111,
        MobileImage = 112,
        ChipOffImage = 113,
        RawImage = 114,
        VmdkImage = 115,
        VhdImage = 116,
        DmgImage = 117,
        VhdxImage = 118,
        Ex01Image = 119,
        Lx01Image = 120,
        SmartImage = 121,
        /// <summary>
        /// E01Image (122) is distinct from E01 (2). In the same way, Lx01Image differs from LX01
        /// and DmgImage differs from DMG.
        /// </summary>
        E01Image = 122,
        IosEncryptedBackup = 123,
        IosLockedDevice = 124,
        LogicalFolder = 125,
        CloudFolder = 126,
        Ufd = 127,
        UfdReport = 128,
        UfdArchive = 129,
        PhysicalDisk = 130,
        ITunesIosMtp = 131,
        BlackBerryMtpDevice = 132,
        WpMtpDevice = 133,
        /// <summary>
        /// Alias of iTunesBackup (22). The two names differ only in letter case.
        /// </summary>
        ITunesBackup = iTunesBackup,
        EwfImageCd = 134,
        EwfImageDvd = 135,
        EwfImageUsb = 136,
        EwfRawImage = 137,
        UfedLogicalImage = 138,
        AndroidImageDirWithTarSegment1 = 139,
        AndroidImageDirWithTarSegmentN = 140,
        AndroidImageDirWithTar = 141,
        AndroidRawImagePartitionNandSegmentN = 142,
        AndroidRawImagePartitionNandSegment1 = 143,
        AndroidRawImagePartitionNand = 144,
        AndroidRawImagePartitionSegmentN = 145,
        AndroidRawImagePartitionSegment1 = 146,
        AndroidRawImagePartition = 147,
        BlackberryBackup = 148,
        BlackberryProc = 149,
        DdExtProc = 150,
        EncryptedBackup = 151,
        PhysicalDrive = 152,
        SamsungCwmBackup = 153,
        TWRPImage = 154,
        VMWareDynamicDiskDescriptor = 155,
        VMWareDynamicDiskDescriptorAsRawImage = 156,
        /// <summary>
        /// Highest value in the enum.
        /// </summary>
        Volume = 157
    };
}

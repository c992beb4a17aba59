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
        /// Numbers are persisted and are not contiguous; 23, 27 and 59 are unused. Add new kinds
        /// with new numbers only.
        /// </summary>
        Unsupported = 5,
        /// <summary>
        /// A folder with unstructured content
        /// </summary>
        SingleFolder = 6,
        AFF = 7,
        UFED = 8,
        Hiberfil = 9,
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
        iTunesBackup = 22,
        Vhd = 24,
        Xva = 25,
        UFEDLogical = 26,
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
        RamWindows10X86_14393 = 38,
        /// <summary>
        /// Declared out of numeric order; 38 to 41 are assigned by name, not by position.
        /// </summary>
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
        AdbEncryptedBackup = 60,
        LocalDisk = 61,
        MappedDisk = 62,
        ConcordanceLoadFile = 63,

        /// <summary>
        /// New members go after the highest existing value so older stored numbers keep their
        /// meaning.
        /// </summary>
        VolatilityRam = 64,
        BerlaIVe = 65
    };
}

using System;

namespace Fennetor.IO.Handles
{
    /// <summary>
    /// Enumerates supported volume systems
    /// </summary>
    [Serializable]
    [Flags]
    public enum VolumeSystemType
    {
        /// <summary>
        /// Auto is zero, so it combines with nothing; Unknown sets all 16 low bits.
        /// </summary>
        Auto    = 0x00,
        DOS     = 0x01,
        BSD     = 0x02,
        SUN     = 0x04,
        MAC     = 0x08,
        GPT     = 0x10,
        /// <summary>
        /// Windows recovery environment
        /// </summary>
        PRC     = 0x20,
        APFS    = 0x40,
        TWRP    = 0x80,
        MCAFEE  = 0x100,
        PGP     = 0x200,
        SYMANTEC = 0x400,
        /// <summary>
        /// Windows Logical Disk Manager partition
        /// </summary>
        LDM     = 0x800,
        LUKS    = 0x1000,
        /// <summary>
        /// 5888 is 0x100+0x200+0x400+0x1000 (MCAFEE, PGP, SYMANTEC, LUKS); LDM is not included.
        /// </summary>
        AllEncrypted = 5888,
        Unknown = 0xFFFF
    };
}

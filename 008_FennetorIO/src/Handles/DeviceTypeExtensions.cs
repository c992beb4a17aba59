using System;
using System.Collections.Generic;

namespace Fennetor.IO.Handles
{
    /// <summary>
    /// Provides extension methods for <see cref="DeviceType"/> enumeration, including methods for checking device types
    /// </summary>
    public static class DeviceTypeExtensions
    {
        /// <summary>
        /// Lookup set shared by IsITunesBackup, IsLogicalImage and CanReadBinaryData, so adding an
        /// iTunes variant here changes all three answers. Being a static readonly HashSet, it is
        /// built once and only read afterwards.
        /// </summary>
        private static readonly ISet<DeviceType> ITunesBackups = new HashSet<DeviceType>() { DeviceType.iTunesBackup, DeviceType.iTunesBackupEncrypted, DeviceType.iTunes10, DeviceType.iTunes10Encrypted };
        /// <summary>
        /// Seeded from ITunesBackups first, so every iTunes backup is also a backup disk. The seed
        /// set must be initialised before this field, which holds because static fields initialise
        /// in declaration order. Duplicates between the seed and the listed values are ignored by
        /// the set.
        /// </summary>
        private static readonly ISet<DeviceType> BackupDisks = new HashSet<DeviceType>(ITunesBackups) { DeviceType.Ab, DeviceType.AdbEncryptedBackup, DeviceType.Blackberry, DeviceType.Ofb, DeviceType.Zip, DeviceType.Tar, DeviceType.Dar, DeviceType.Twrp, DeviceType.MiuiSingle, DeviceType.Miui, DeviceType.MiuiSingleEncrypted, DeviceType.MiuiEncrypted, DeviceType.Huawei, DeviceType.HuaweiEncrypted, DeviceType.Archive, DeviceType.AFF4 };

        /// <summary>
        /// Determines whether the device is any type of a memory dump
        /// </summary>
        /// <param name="deviceType">Device type to check</param>
        /// <returns><c>true</c> if the device is any type of a memory dump, <c>false</c> otherwise</returns>
        public static bool IsRamDisk(this DeviceType deviceType) =>
            deviceType == DeviceType.RamWindows10X86_15063 ||
            deviceType == DeviceType.RamWindows10X86_15063_64 ||
            deviceType == DeviceType.RamWindows10X86_14393 ||
            deviceType == DeviceType.RamWindows10X86_14393_64 ||
            deviceType == DeviceType.RamWindows7X86 ||
            deviceType == DeviceType.RamWindows7X86_64 ||
            deviceType == DeviceType.RamWindows7X86Pae ||
            deviceType == DeviceType.RamLinuxArm ||
            deviceType == DeviceType.RamLinuxX86 ||
            deviceType == DeviceType.RamLinuxX86_64 ||
            deviceType == DeviceType.VolatilityRam ||
            deviceType == DeviceType.RamLinuxX86Pae ||
            deviceType == DeviceType.Hiberfil ||
            deviceType == DeviceType.Pagefile ||
            deviceType == DeviceType.RAM;

        /// <summary>
        /// Determines whether this instance represents an iTunes backup
        /// </summary>
        /// <param name="deviceType">Device type to check</param>
        /// <returns><c>true</c> if the instance belongs to the ITunesBackups collection; otherwise, <c>false</c></returns>
        public static bool IsITunesBackup(this DeviceType deviceType) =>
            ITunesBackups.Contains(deviceType);

        /// <summary>
        /// Determines whether the device is a backup with image of a disk
        /// </summary>
        /// <param name="diskType">Device type to check</param>
        /// <returns>True if the device is a backup with image of a disk</returns>
        public static bool IsBackupDisk(this DeviceType diskType)
           => BackupDisks.Contains(diskType);

        /// <summary>
        /// Determines whether the device is a logical image
        /// </summary>
        /// <param name="diskType">Device type to check</param>
        /// <returns>True if the device is a logical image</returns>
        public static bool IsLogicalImage(this DeviceType diskType)
            => diskType == DeviceType.Ab || diskType == DeviceType.BelkaImage || diskType == DeviceType.L01 ||
            diskType == DeviceType.Tar || diskType == DeviceType.MiuiSingle || diskType == DeviceType.Zip ||
            diskType == DeviceType.LX01 || diskType == DeviceType.Dar || diskType == DeviceType.MiuiEncrypted ||
            diskType == DeviceType.AD1 || diskType == DeviceType.Huawei || diskType == DeviceType.Ofb || diskType == DeviceType.Twrp ||
            diskType == DeviceType.Blackberry || diskType == DeviceType.HuaweiEncrypted || diskType == DeviceType.Archive ||
            diskType == DeviceType.Miui || diskType == DeviceType.MiuiSingleEncrypted || diskType == DeviceType.SingleFolder ||
            diskType == DeviceType.UfedXml || diskType == DeviceType.UFEDLogical || diskType == DeviceType.LocalFolder ||
            diskType == DeviceType.AdbEncryptedBackup || diskType.IsITunesBackup() || diskType == DeviceType.AFF4;

        /// <summary>
        /// Determines whether the device can have all binary data read from them without facing an exception (i.e. not a backup)
        /// </summary>
        /// <param name="diskType">Device type to check</param>
        /// <returns><c>true</c> if the device can have its data read without facing an exception; otherwise, <c>false</c></returns>
        public static bool CanReadBinaryData(this DeviceType diskType) =>
            diskType != DeviceType.UfedXml && diskType != DeviceType.BelkaImage && diskType != DeviceType.LocalFolder && diskType != DeviceType.UFEDLogical &&
            diskType != DeviceType.UFED && !diskType.IsITunesBackup() && diskType != DeviceType.SingleFolder;
    }
}

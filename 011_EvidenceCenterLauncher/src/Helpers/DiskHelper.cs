/*
 * Lists removable and fixed logical drives and formats their sizes for display.
 * EnumerateLogicalDisks queries WMI's Win32_LogicalDisk for drive types 2 and 3. Each row with a
 * DeviceID becomes a LogicalDiskInfo: its size text comes from FormatSizeValue, and its numeric
 * type is mapped through NativeDriveTypeToDeviceType. If the WMI query throws ManagementException,
 * it falls back to Environment.GetLogicalDrives and reports every drive as fixed with an
 * unavailable size.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Management;
using EvidenceCenter.Ui.WPF.Localization.Locale;

namespace EvidenceCenter.Launcher.Helpers
{
    public static class DiskHelper
    {
        public const long BytesPerKb = 1024;
        public const long BytesPerMb = 1024 * 1024;
        public const long BytesPerGb = 1024L * 1024L * 1024L;
        public const long BytesPerTb = 1024L * 1024L * 1024L * 1024L;

        /// <summary>
        /// Bytes per KB, MB, GB, TB.
        /// </summary>
        /// <remarks>Used in <see cref="FormatSizeValue"/>.</remarks>
        private static readonly long[] _kbMbGbTbBytes = { BytesPerKb, BytesPerMb, BytesPerGb, BytesPerTb };

        public static IEnumerable<LogicalDiskInfo> EnumerateLogicalDisks()
        {
            IList<LogicalDiskInfo> disks = new List<LogicalDiskInfo>();
            try
            {
                using (var searcher = new ManagementObjectSearcher(@"select DeviceID, DriveType, Size from Win32_LogicalDisk where DriveType = 2 or DriveType = 3"))
                {
                    foreach (var mo in searcher.Get().OfType<ManagementObject>())
                    {
                        // Each ManagementObject is disposed once its properties have been read.
                        using (mo)
                        {
                            if (mo["DeviceID"] != null)
                            {
                                // A DeviceID such as "C:" becomes the root "C:\".
                                var diskName = string.Format(@"{0}\", mo["DeviceID"]);
                                var nativeDriveType = uint.Parse(string.Format(@"{0}", mo["DriveType"]));
                                // A missing Size becomes -1, which FormatSizeValue shows as not
                                // available.
                                var driveSize = long.Parse(string.Format(@"{0}", mo["Size"] ?? -1));

                                disks.Add(new LogicalDiskInfo
                                {
                                    DeviceType = NativeDriveTypeToDeviceType(nativeDriveType),
                                    DiskName = diskName,
                                    DiskSize = FormatSizeValue(driveSize),
                                    DeviceKind = DeviceKind.Logical
                                });
                            }
                        }
                    }
                }
            }
            catch (ManagementException)
            {
                // To catch and approve discs on USB, if all other methods failed to detect them.
                var logicalDrives = Environment.GetLogicalDrives();
                foreach (var drive in logicalDrives)
                {
                    disks.Add(new LogicalDiskInfo
                    {
                        DeviceType = DeviceType.Fixed,
                        DeviceKind = DeviceKind.Logical,
                        DiskSize = FormatSizeValue(-1),
                        DiskName = drive
                    });
                }
            }

            return disks;
        }

        /// <summary>
        /// Format drive size in the string value.
        /// </summary>
        /// <param name="size">Drive size in bytes.</param>
        /// <returns>
        /// Kb, Mb, Gb or Tb value.
        /// <para/>
        /// For example:
        /// if size = 2816L, then result = "2.8 Kb",
        /// if size = 3221225472L, then result = "3 GB"
        /// </returns>
        public static string FormatSizeValue(long size)
        {
            // A negative size is the not-available marker used by the enumeration.
            if (size < 0)
            {
                return PropertiesTerms.NotAvailable;
            }

            var sizeFormats = new[]
            {
                PropertiesTerms.Kilobytes,
                PropertiesTerms.Megabytes,
                PropertiesTerms.Gigabytes,
                PropertiesTerms.Terabytes
            };

            // Walks from TB down to KB and uses the first unit not larger than the size. For
            // example, 3221225472 is below 1 TB but at least 1073741824, giving 3 with the GB
            // label. Likewise 2816/1024 = 2.75, which "0.#" rounds to 2.8.
            for (var si = sizeFormats.Length - 1; si >= 0; si--)
            {
                var magnitude = _kbMbGbTbBytes[si];
                if (size >= magnitude)
                {
                    return string.Format("{0:0.#} {1}",
                        (double)size / magnitude,
                        sizeFormats[si]);
                }
            }

            // Sizes under 1024 fall through and are returned as plain digits with no unit, e.g.
            // 512 gives "512".
            return size.ToString();
        }

        [SuppressMessage("ReSharper", "StyleCop.SA1201")]
        private static DeviceType NativeDriveTypeToDeviceType(uint driveType)
        {
            // ReSharper disable InconsistentNaming
            const uint DRIVE_REMOVABLE = 2;
            // ReSharper restore InconsistentNaming
            switch (driveType)
            {
                // Only WMI type 2 is treated as removable; 3 and any other value map to Fixed.
                case DRIVE_REMOVABLE:
                    return DeviceType.Removable;

                default:
                    return DeviceType.Fixed;
            }
        }
    }
}

using System;
using System.Collections.Generic;

namespace Fennetor.UiElements.Helpers
{
    /// <summary>
    /// Marketing names of Apple devices, for backups whose metadata carries no product name.
    /// </summary>
    public static class AppleDeviceModelHelper
    {
        /// <summary>
        /// Product types as an iTunes backup's Info.plist names them ("Product Type").
        /// </summary>
        private static readonly Dictionary<string, string> ModelsByProductType = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "iPhone1,1", "iPhone" },
            { "iPhone1,2", "iPhone 3G" },
            { "iPhone2,1", "iPhone 3GS" },
            { "iPhone3,1", "iPhone 4" },
            { "iPhone3,2", "iPhone 4" },
            { "iPhone3,3", "iPhone 4" },
            { "iPhone4,1", "iPhone 4S" },
            { "iPhone5,1", "iPhone 5" },
            { "iPhone5,2", "iPhone 5" },
            { "iPhone5,3", "iPhone 5c" },
            { "iPhone5,4", "iPhone 5c" },
            { "iPhone6,1", "iPhone 5s" },
            { "iPhone6,2", "iPhone 5s" },
            { "iPhone7,1", "iPhone 6 Plus" },
            { "iPhone7,2", "iPhone 6" },
            { "iPhone8,1", "iPhone 6s" },
            { "iPhone8,2", "iPhone 6s Plus" },
            { "iPhone8,4", "iPhone SE" },
            { "iPhone9,1", "iPhone 7" },
            { "iPhone9,3", "iPhone 7" },
            { "iPhone9,2", "iPhone 7 Plus" },
            { "iPhone9,4", "iPhone 7 Plus" },
            { "iPhone10,1", "iPhone 8" },
            { "iPhone10,4", "iPhone 8" },
            { "iPhone10,2", "iPhone 8 Plus" },
            { "iPhone10,5", "iPhone 8 Plus" },
            { "iPhone10,3", "iPhone X" },
            { "iPhone10,6", "iPhone X" },
            { "iPhone11,2", "iPhone XS" },
            { "iPhone11,4", "iPhone XS Max" },
            { "iPhone11,6", "iPhone XS Max" },
            { "iPhone11,8", "iPhone XR" },
            { "iPhone12,1", "iPhone 11" },
            { "iPhone12,3", "iPhone 11 Pro" },
            { "iPhone12,5", "iPhone 11 Pro Max" },
            { "iPhone12,8", "iPhone SE (2nd generation)" },
            { "iPhone13,1", "iPhone 12 mini" },
            { "iPhone13,2", "iPhone 12" },
            { "iPhone13,3", "iPhone 12 Pro" },
            { "iPhone13,4", "iPhone 12 Pro Max" },
            { "iPhone14,4", "iPhone 13 mini" },
            { "iPhone14,5", "iPhone 13" },
            { "iPhone14,2", "iPhone 13 Pro" },
            { "iPhone14,3", "iPhone 13 Pro Max" },
            { "iPhone14,6", "iPhone SE (3rd generation)" },
            { "iPhone14,7", "iPhone 14" },
            { "iPhone14,8", "iPhone 14 Plus" },
            { "iPhone15,2", "iPhone 14 Pro" },
            { "iPhone15,3", "iPhone 14 Pro Max" },
            { "iPad1,1", "iPad" },
            { "iPad2,1", "iPad 2" },
            { "iPad2,2", "iPad 2" },
            { "iPad2,3", "iPad 2" },
            { "iPad2,4", "iPad 2" },
            { "iPad2,5", "iPad mini" },
            { "iPad3,1", "iPad (3rd generation)" },
            { "iPad3,4", "iPad (4th generation)" },
            { "iPad4,1", "iPad Air" },
            { "iPad4,2", "iPad Air" },
            { "iPad5,3", "iPad Air 2" },
            { "iPad5,4", "iPad Air 2" },
            { "iPad6,11", "iPad (5th generation)" },
            { "iPad6,12", "iPad (5th generation)" },
            { "iPad7,5", "iPad (6th generation)" },
            { "iPad7,6", "iPad (6th generation)" },
            { "iPod5,1", "iPod touch (5th generation)" },
            { "iPod7,1", "iPod touch (6th generation)" },
            { "iPod9,1", "iPod touch (7th generation)" }
        };

        /// <summary>
        /// Apple serial numbers carry no model name that can be read without Apple's own look-up
        /// service, so this gives null and the product type is used instead.
        /// </summary>
        public static string GetModelBySerialNumber(string serialNumber)
        {
            return null;
        }

        /// <summary>
        /// Null for an empty or unknown product type.
        /// </summary>
        public static string GetModelByProductType(string productType)
        {
            if (string.IsNullOrEmpty(productType))
            {
                return null;
            }

            return ModelsByProductType.TryGetValue(productType.Trim(), out string model) ? model : null;
        }
    }
}

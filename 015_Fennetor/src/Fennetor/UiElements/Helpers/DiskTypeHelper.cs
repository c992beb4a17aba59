using System;
using EvidenceCenter.Ui.WPF.Localization.Locale;
using Fennetor.IO.Handles;

namespace Fennetor.UiElements.Helpers
{
    /// <summary>
    /// Device kinds as the user reads them.
    /// </summary>
    public static class DiskTypeHelper
    {
        /// <summary>
        /// The kinds with a text of their own read as that text, the other known kinds as their
        /// names, and a number no kind has as "unsupported".
        /// </summary>
        public static string GetLocalizedDeviceTypeString(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.Fixed:
                    return PropertiesTerms.FixedDeviceType;
                case DeviceType.Removable:
                case DeviceType.RemovableDrive:
                    return PropertiesTerms.RemovableDeviceType;
                case DeviceType.DD:
                    return PropertiesTerms.DDDeviceType;
                case DeviceType.HiberFile:
                    return PropertiesTerms.HiberfilDeviceType;
                case DeviceType.Pagefile:
                    return PropertiesTerms.PagefileDeviceType;
            }

            return Enum.IsDefined(typeof(DeviceType), deviceType) ? deviceType.ToString() : PropertiesTerms.UnsupportedDeviceType;
        }
    }
}

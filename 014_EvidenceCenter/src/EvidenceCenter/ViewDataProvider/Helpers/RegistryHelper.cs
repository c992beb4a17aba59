/*
 * Reads a named value from the current user's branded install key, deletes it, and passes it to a
 * caller-supplied callback. This consumes the value once.
 */
using System;
using EvidenceCenter.Ui.Interface;
using Microsoft.Win32;

namespace EvidenceCenter.ViewDataProvider.Helpers
{
    public static class RegistryHelper
    {
        /// <summary>
        /// Serializes the read-then-delete sequence so that concurrent callers cannot both read the
        /// same value.
        /// </summary>
        private static readonly object _lock = new object();

        public static void StoreInstallerRegistryValueToSettings(string keyName, Action<string> storeToSettings)
        {
            string regValue = null;

            lock (_lock)
            {
                // Any exception is swallowed and the method returns without notice, including
                // failures from the string cast or from the callback.
                try
                {
                    IBrandManager brandManager = EvidenceCenterGui.Instance.BrandManager;
                    // The key is opened writable because the value is deleted after it is read.
                    using (var installInfo =
                        Registry.CurrentUser.OpenSubKey(string.Concat("Software\\", brandManager.CompanyName, "\\", brandManager.ProductShortName), true))
                    {
                        if (installInfo != null)
                        {
                            regValue = (string)installInfo.GetValue(keyName, string.Empty);
                            if (!string.IsNullOrEmpty(regValue))
                            {
                                // The value is deleted before the callback runs, so if the
                                // callback throws, the value is already gone.
                                installInfo.DeleteValue(keyName);
                                storeToSettings(regValue);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }
}

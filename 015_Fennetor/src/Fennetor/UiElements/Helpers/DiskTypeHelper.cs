using Fennetor.Core.DataModel.Encryption;
using Fennetor.IO.Handles;
using EvidenceCenter.Ui.WPF.Localization.Locale;

namespace Fennetor.UiElements.Helpers
{
    /// <summary>
    /// Display texts of a data source's device type and decryption status, in the UI language.
    /// </summary>
    public static class DiskTypeHelper
    {
        /// <summary>
        /// Kinds with a term of their own are shown in the UI language; any other kind is shown by
        /// its name.
        /// </summary>
        public static string GetLocalizedDeviceTypeString(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.Fixed:
                    return PropertiesTerms.FixedDeviceType;

                case DeviceType.Removable:
                    return PropertiesTerms.RemovableDeviceType;

                case DeviceType.DD:
                    return PropertiesTerms.DDDeviceType;

                case DeviceType.Hiberfil:
                    return PropertiesTerms.HiberfilDeviceType;

                case DeviceType.Pagefile:
                    return PropertiesTerms.PagefileDeviceType;

                case DeviceType.Unsupported:
                    return PropertiesTerms.UnsupportedDeviceType;

                case DeviceType.iTunesBackup:
                case DeviceType.iTunes10:
                    return PropertiesTerms.ITunesBackup;

                case DeviceType.iTunesBackupEncrypted:
                case DeviceType.iTunes10Encrypted:
                    return PropertiesTerms.ITunesEncryptedBackup;

                default:
                    return deviceType.ToString();
            }
        }

        /// <summary>
        /// The status of a source that was given decryption parameters: decrypted, still encrypted,
        /// or the status's own name for the other outcomes.
        /// </summary>
        public static string GetLocalizedDecryptionStatus(EncryptionStatus encryptionStatus, IDecryptionParameters decryptionParameters)
        {
            switch (encryptionStatus)
            {
                case EncryptionStatus.Ok:
                case EncryptionStatus.Decrypted:
                    return PropertiesTerms.ArtifactFileModeDecrypted;

                case EncryptionStatus.Encrypted:
                case EncryptionStatus.DecryptionRequired:
                    return PropertiesTerms.PartitionIsEncrypted;

                default:
                    return encryptionStatus.ToString();
            }
        }
    }
}

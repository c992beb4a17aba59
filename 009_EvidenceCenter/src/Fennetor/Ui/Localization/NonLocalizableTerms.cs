/*
 * Defines public string constants for technical terms and product names in one static class.
 * Callers can reference a single spelling instead of repeating literals. Because these are const,
 * each value is compiled into calling assemblies, so changing one requires rebuilding those
 * callers.
 */
namespace Fennetor.Ui.Localization
{
    public static class NonLocalizableTerms
    {
        public const string Bssid = "BSSID";
        public const string Md5 = "MD5";
        public const string Sha1 = "SHA1";
        public const string Sha256 = "SHA256";
        public const string ITunes = "iTunes";
        /// <summary>
        /// Written as a full literal rather than built from ITunes, so editing ITunes leaves this
        /// value unchanged; Windows10 and Windows are independent in the same way.
        /// </summary>
        public const string ITunes10 = "iTunes 10";
        public const string Windows10 = "Windows 10";
        public const string Windows = "Windows";
        public const string MacOs = "macOS";
        public const string Guid = "GUID";
        public const string Uri = "URI";
        public const string GoogleDrive = "Google Drive";
        public const string GMail = "GMail";
        public const string GoogleKeep = "Google Keep";
        public const string GoogleTimeline = "Google Timeline";
        public const string GoogleSync = "Google Sync";
        public const string GoogleMyActivity = "Google MyActivity";
        public const string BerlaIVeFileSystem = "Berla iVe";
    }
}

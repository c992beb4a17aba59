namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// Icon file names of the item kinds that IcoHelper does not name itself. The names follow the
    /// icon files' scheme that IcoHelper uses: lower case, words joined by '_', ".ico" at the end.
    /// </summary>
    public static class Messages
    {
        /// <summary>
        /// The generic registry image: registry files, and registry artifacts without an icon of
        /// their own.
        /// </summary>
        public const string IcoImage = "registry.ico";
        public const string UserAccountIco = "user_account.ico";
        public const string BluetoothIco = "bluetooth.ico";
        public const string WirelessDeviceIco = "wireless_device.ico";
        public const string WifiIco = "wifi.ico";
        public const string NetworkConnectionIco = "network_connection.ico";
        public const string MailIco = "mail.ico";
        public const string PicturesIco = "pictures.ico";
        public const string MediaIco = "media.ico";
        public const string SystemFileIco = "system_file.ico";
        public const string PrefetchFileIco = "prefetch_file.ico";
        public const string SettingsIco = "settings.ico";
        public const string TaskIco = "task.ico";
        public const string ReminderIco = "reminder.ico";
        public const string SocialMediaIco = "social_media.ico";
        public const string PaymentIco = "payment.ico";
        public const string GeolocationIco = "geolocation.ico";
        public const string SearchQueryIco = "search_query.ico";
        public const string ProgramIco = "program.ico";
        public const string OtherSoftwareIco = "other_software.ico";
        public const string FitnessIco = "fitness.ico";
        public const string NavigationIco = "navigation.ico";
        public const string VehicleIco = "vehicle.ico";
        public const string CarvedItemIco = "carved_item.ico";
        public const string CloudArchiveIco = "cloud_archive.ico";
        public const string CloudImageIco = "cloud_image.ico";
        public const string CloudDocumentIco = "cloud_document.ico";
        public const string CloudExecutableIco = "cloud_executable.ico";
        public const string CloudContactIco = "cloud_contact.ico";
    }
}

/*
 * Maps the program's data kinds to icon names, returned as strings that are mostly file names
 * ending in .ico and sometimes bare keys. Constants and read-only properties hold the names, and
 * many properties only forward to another property, so several names end at one file. Lookup
 * methods switch over enums such as overview types, predefined search types, key abstraction
 * kinds, device types, registry and software kinds, and encryption states, and hand some cases to
 * other icon tables. IconName(IKeyAbstraction) is the main entry: it tests the object's
 * interfaces, derives a numeric subtype with GetKaSubType, then calls the key abstraction switch
 * with that kind and subtype. Unmatched values mostly give an empty string, though some methods
 * return a general icon and one case returns null.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.Base.SystemConfiguration;
using EvidenceCenter.DataModel.Cloud.Interface;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.SystemFiles;
using Fennetor.IO.Handles;
using Fennetor.Ui.Icons;
using System;
using System.Linq;

namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// Holds no fields other than constants, so no member needs setup or a call order. A result
    /// depends only on the arguments, the Messages values and the other icon tables it calls.
    /// </summary>
    public static class IcoHelper
    {
        /// <summary>
        /// These constants are compile-time values, so code in other assemblies that reads them
        /// keeps the string it was built with until it is rebuilt. The read-only properties below
        /// are read at run time instead.
        /// </summary>
        public const string VideoProfileIco = "videos.ico";
        public const string AudioProfileIco = "audios.ico";
        public const string EncryptedFileIco = "encrypted_files.ico";
        public const string FileLinkIco = "file_link.ico";
        /// <summary>
        /// Backs ChatsIco, which the chats overview and every chat-related key abstraction kind
        /// resolve to.
        /// </summary>
        public const string DefaultOverviewChatIcon = "chats.ico";
        public const string HasAttachmentIcon = "HasAttachment.ico";
        /// <summary>
        /// Names a key rather than a file and has no .ico suffix.
        /// </summary>
        public const string LoadingIconKey = "OperationRunning";
        /// <summary>
        /// Returned for KeyAbstractionType.CrossCaseMatch.
        /// </summary>
        public const string CrossCaseDetection = "Cross-case_detection.ico";
        public const string EvernoteIconName = "evernote.ico";
        public const string AnyDoIconName = "anydo.ico";
        public const string PokemonGoIconName = "pokemongo.ico";
        public const string TinderIconName = "tinder.ico";
        public const string ZeloIconName = "zello.ico";
        public const string WhisperIconName = "whisper.ico";
        public const string UberIconName = "uber.ico";
        public const string QiwiIconName = "qiwi.ico";
        public const string LinkedInIconName = "linkedin.ico";
        public const string GoogleDuoIconName = "googleduo.ico";
        public const string FoursquareIconName = "foursquare.ico";
        public const string SinaWeiboIconName = "sinaweibo.ico";
        public const string PinterestIconName = "pinterest.ico";
        public const string InstagramIconName = "instagram.ico";
        public const string ZaloIconName = "zalo.ico";
        public const string GetTaxiIconName = "gettaxi.ico";
        public const string KateMobileIconName = "katemobile.ico";
        public const string YandexTaxiIconName = "yandextaxi.ico";
        public const string TelegramIconName = "telegram.ico";
        public const string SnapchatIconName = "Snapchat.ico";
        public const string MiFitIconName = "mifit.ico";
        public const string FitbitIconName = "fitbit.ico";
        public const string DraugiemIconName = "draugiem.ico";
        public const string Windows10MapsIconName = "windows10maps.ico";
        public const string TeamViewerIconName = "teamviewer.ico";
        public const string CtripIconName = "ctrip.ico";
        /// <summary>
        /// Reached through ContactsIco, and returned directly for the user account, profile and
        /// session software kinds in RegistryIconName.
        /// </summary>
        public const string ContactIconName = "contact.ico";
        /// <summary>
        /// Catch-all icon for the long lists of general system software kinds and registry artifact
        /// types further down.
        /// </summary>
        public const string ListIco = "list.ico";
        public const string TamTamIconName = "tamtam.ico";
        public const string FBMessengerIconName = "facebookmessenger.ico";
        /// <summary>
        /// Serves both KeyAbstractionType.Root and TopLevelFolder.
        /// </summary>
        public const string TopLevelIco = "topLevel.ico";
        /// <summary>
        /// The singular "system_event_log.ico" is used for event log key abstractions. The system
        /// logs overview uses the separate plural SystemEventLogsIco, so changing one does not
        /// change the other.
        /// </summary>
        public static string SystemEventLogIco
        {
            get { return "system_event_log.ico"; }
        }

        /// <summary>
        /// Forwards to PartitionIco, and VolumePartitionIco forwards here, so volumes, partitions
        /// and volume partitions all end at "partition.ico". Changing PartitionIco moves all three.
        /// </summary>
        public static string VolumeIco
        {
            get { return PartitionIco; }
        }

        public static string UnallocatedIco
        {
            get { return "unallocated.ico"; }
        }

        /// <summary>
        /// Holds the same file name as RamIco as a separate string. This property is used for the
        /// MemoryMapped volume partition flag, RamIco for memory kinds and dump devices.
        /// </summary>
        public static string MemoryProcessIco
        {
            get { return "ram.ico"; }
        }

        public static string SkoutIco
        {
            get { return "skout.ico"; }
        }

        public static string GoogleKeepIco
        {
            get { return "GoogleKeep.ico"; }
        }

        /// <summary>
        /// Forwards to the ApplicationIcons table; there is no local mapping for application types.
        /// </summary>
        internal static string GetIconName(EvidenceCenter.DataModel.Interfaces.ApplicationType type)
        {
            return ApplicationIcons.GetIconName(type);
        }

        /// <summary>
        /// Maps the three listed connection sources to icons defined in Messages. Any other source
        /// gives an empty string.
        /// </summary>
        internal static string GetIconName(ConnectionSource type)
        {
            switch (type)
            {
                case ConnectionSource.Account:
                    return Messages.UserAccountIco;

                case ConnectionSource.Bluetooth:
                    return Messages.BluetoothIco;

                case ConnectionSource.Wireless:
                    return Messages.WirelessDeviceIco;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returned for the Bookmark kind and for any IFavorite that IconName(IKeyAbstraction)
        /// reaches before its kind switch.
        /// </summary>
        public static string BookmarkIco
        {
            get { return "bookmark.ico"; }
        }

        public static string FilterIco
        {
            get { return "filter.ico"; }
        }

        /// <summary>
        /// Forwards to BrowsersSessionIco, so the Snapshot and BrowserSnapshot kinds and the
        /// browser snapshot overview share one file.
        /// </summary>
        public static string SnapshotIco
        {
            get { return BrowsersSessionIco; }
        }

        public static string ApplicationsIco
        {
            get { return "applications.ico"; }
        }

        public static string BrowsersIco
        {
            get { return "browsers.ico"; }
        }

        public static string CallsIco
        {
            get { return "calls.ico"; }
        }

        public static string CarversIco
        {
            get { return "carvers.ico"; }
        }

        /// <summary>
        /// ChatsIco, ContactsIco and EncryptedFilesIco forward to the constants above rather than
        /// holding their own strings.
        /// </summary>
        public static string ChatsIco
        {
            get { return DefaultOverviewChatIcon; }
        }

        public static string ContactsIco
        {
            get { return ContactIconName; }
        }

        public static string EncryptedFilesIco
        {
            get { return EncryptedFileIco; }
        }

        public static string FileTransferIco
        {
            get { return "file_transfer.ico"; }
        }

        public static string GeolocationDataIco
        {
            get { return "geolocation_data.ico"; }
        }

        /// <summary>
        /// The file name contains an ampersand. UrlIco forwards here, so URL predefined searches
        /// and the jump list and link file overviews show the same icon.
        /// </summary>
        public static string JumplistsIco
        {
            get { return "jumplists_&_link_files.ico"; }
        }

        public static string UrlIco
        {
            get { return JumplistsIco; }
        }

        /// <summary>
        /// MailIco, PicturesIco, RegistryArtifactsIco and BluetoothIco read from Messages, so their
        /// values are set there and not in this class.
        /// </summary>
        public static string MailIco
        {
            get { return Messages.MailIco; }
        }

        public static string PaymentCardsIco
        {
            get { return "payment_cards.ico"; }
        }

        public static string PaymentFavoritesIco
        {
            get { return "payment_favorites.ico"; }
        }

        public static string PicturesIco
        {
            get { return Messages.PicturesIco; }
        }

        /// <summary>
        /// Messages.IcoImage is also the fallback of RegistryIconNameByType and of the registry
        /// kinds without a subtype, so the registry overview and unmatched registry items look
        /// alike.
        /// </summary>
        public static string RegistryArtifactsIco
        {
            get { return Messages.IcoImage; }
        }

        public static string SystemEventLogsIco
        {
            get { return "system_event_logs.ico"; }
        }

        /// <summary>
        /// Forwards to VideoProfileIco, which video key abstraction kinds and IVideo files use
        /// directly.
        /// </summary>
        public static string VideosIco
        {
            get { return VideoProfileIco; }
        }

        public static string VoiceMessageIco
        {
            get { return "voice_message.ico"; }
        }

        public static string MobileDeviceBackupsIco
        {
            get { return "mobile_device_backups.ico"; }
        }

        public static string MobileDiskImageIco
        {
            get { return "mobile_disk_image.ico"; }
        }

        public static string NetworkTrafficIco
        {
            get { return "network_traffic.ico"; }
        }

        public static string P2PIco
        {
            get { return "p2p.ico"; }
        }

        public static string SystemFilesIco
        {
            get { return "system_files.ico"; }
        }

        /// <summary>
        /// Forwards to SystemFilesIco, so control panel and system preference software shows the
        /// system files icon.
        /// </summary>
        public static string PreferencesIco
        {
            get { return SystemFilesIco; }
        }

        public static string CloudFilesIco
        {
            get { return "cloud_files.ico"; }
        }

        public static string AndroidIco
        {
            get { return "android.ico"; }
        }

        public static string BrowsersDownloadIco
        {
            get { return "browsers_download.ico"; }
        }

        public static string BrowsersFavoriterIco
        {
            get { return "browsers_favoriter.ico"; }
        }

        public static string BrowsersHandIco
        {
            get { return "browsers_hand.ico"; }
        }

        public static string BrowsersLinkIco
        {
            get { return "browsers_link.ico"; }
        }

        public static string BrowsersPasswordIco
        {
            get { return "browsers_password.ico"; }
        }

        public static string BrowsersSessionIco
        {
            get { return "browsers_session.ico"; }
        }

        /// <summary>
        /// Covers the Folder kind, logical and cloud folder devices, and shell bag, recent folder
        /// and shared folder software.
        /// </summary>
        public static string FolderIco
        {
            get { return "folder.ico"; }
        }

        public static string IosIco
        {
            get { return "ios.ico"; }
        }

        public static string IosLockedIco
        {
            get { return "ios_lock.ico"; }
        }

        public static string NewCaseIco
        {
            get { return "new_case.ico"; }
        }

        public static string PageFilesIco
        {
            get { return "page_files.ico"; }
        }

        /// <summary>
        /// Holds the same file name as ConnectedUsbDevicesIco, but as a separate string, so editing
        /// one leaves the other as it is.
        /// </summary>
        public static string RemovableDeviceIco
        {
            get { return "connected_usb_devices.ico"; }
        }

        public static string BitCoinIco
        {
            get { return "bit_coin.ico"; }
        }

        public static string BitPurseIco
        {
            get { return "bit_purse.ico"; }
        }

        public static string BrowsersCookiesIco
        {
            get { return "browsers_cookies.ico"; }
        }

        public static string BrowsersFormIco
        {
            get { return "browsers_form.ico"; }
        }

        public static string BrowsersTopIco
        {
            get { return "browsers_top.ico"; }
        }

        public static string CalendarIco
        {
            get { return "calendar.ico"; }
        }

        public static string FileIco
        {
            get { return "file.ico"; }
        }

        public static string DocumentIco
        {
            get { return "documents.ico"; }
        }

        /// <summary>
        /// Returned for the HistoryItems overview.
        /// </summary>
        public static string HashIco
        {
            get { return "hash_tag.ico"; }
        }

        public static string MalwareIco
        {
            get { return "malware.ico"; }
        }

        public static string NotesIco
        {
            get { return "notes.ico"; }
        }

        public static string NoticeIco
        {
            get { return "notice.ico"; }
        }

        /// <summary>
        /// Returned for memory processes and artifacts, for the DataProfile kind without a subtype,
        /// and for every memory dump device type.
        /// </summary>
        public static string RamIco
        {
            get { return "ram.ico"; }
        }

        public static string SmsIco
        {
            get { return "sms.ico"; }
        }

        public static string MmsIco
        {
            get { return "mms.ico"; }
        }

        public static string IMessageIco
        {
            get { return "imessage.ico"; }
        }

        public static string TaxiIco
        {
            get { return "taxi.ico"; }
        }

        public static string WiFiIco
        {
            get { return "wi_fi.ico"; }
        }

        public static string WirelessIco
        {
            get { return "wireless.ico"; }
        }

        public static string TimelineIco
        {
            get { return "timeline.ico"; }
        }

        public static string TimelineWinIco
        {
            get { return "timeline_win.ico"; }
        }

        public static string AffIco
        {
            get { return "aff.ico"; }
        }

        public static string E01Ico
        {
            get { return "e01.ico"; }
        }

        public static string HddIco
        {
            get { return "hdd.ico"; }
        }

        public static string DiskImageFileIco
        {
            get { return "imagefile.ico"; }
        }

        /// <summary>
        /// End of the VolumeIco and VolumePartitionIco chain, and the fallback for volume
        /// partitions that have no flags subtype.
        /// </summary>
        public static string PartitionIco
        {
            get { return "partition.ico"; }
        }

        public static string VolumePartitionIco
        {
            get { return VolumeIco; }
        }

        public static string UfdIco
        {
            get { return "ufd.ico"; }
        }

        /// <summary>
        /// Name used as it stands. IpAddressIco forwards here, so IP address searches show
        /// "ip_connecion.ico".
        /// </summary>
        public static string IpConnecions
        {
            get { return "ip_connecion.ico"; }
        }

        public static string TextFieldIco
        {
            get { return "TextField.ico"; }
        }

        public static string NumberFieldIco
        {
            get { return "NumberField.ico"; }
        }

        public static string LanguagesIco
        {
            get { return "Languages.ico"; }
        }

        public static string SearchIco
        {
            get { return "Search.ico"; }
        }

        public static string NetworkIco
        {
            get { return "Network.ico"; }
        }

        public static string ProxyExceptionsIco
        {
            get { return "ProxyExceptions.ico"; }
        }

        /// <summary>
        /// Returned for the Coordinates predefined search.
        /// </summary>
        public static string PostalCodeIco
        {
            get { return "PostalCode.ico"; }
        }

        public static string EmailAddressIco
        {
            get { return "EmailAddress.ico"; }
        }

        public static string FilePathIco
        {
            get { return "Filepath.ico"; }
        }

        public static string HealthNumberIco
        {
            get { return "healthnumber.ico"; }
        }

        public static string SleepIco
        {
            get { return "sleep.ico"; }
        }

        public static string IpAddressIco
        {
            get { return IpConnecions; }
        }

        public static string MacAddressIco
        {
            get { return "MacAddress.ico"; }
        }

        public static string PhoneNumberIco
        {
            get { return "PhoneNumber.ico"; }
        }

        public static string VideoUrlIco
        {
            get { return "VideoURL.ico"; }
        }

        public static string WebSearchIco
        {
            get { return "Websearch.ico"; }
        }

        public static string PassportIco
        {
            get { return "passport.ico"; }
        }

        public static string SnilsIco
        {
            get { return "snils.ico"; }
        }

        public static string TaxpayerIdIco
        {
            get { return "taxpayer_id.ico"; }
        }

        public static string CommonFileDialogIco
        {
            get { return "common_file_dialog.ico"; }
        }

        public static string ConnectedUsbDevicesIco
        {
            get { return "connected_usb_devices.ico"; }
        }

        public static string ProgramStartupIco
        {
            get { return "program_startup.ico"; }
        }

        public static string WindowsExplorerIco
        {
            get { return "windows_explorer.ico"; }
        }

        public static string TrackIco
        {
            get { return "track.ico"; }
        }

        public static string TranslaterIco
        {
            get { return "translater.ico"; }
        }

        /// <summary>
        /// Forwards to the TamTamIconName constant.
        /// </summary>
        public static string TamTamIco
        {
            get { return TamTamIconName; }
        }

        public static string LikeeIco
        {
            get { return "Likee.ico"; }
        }

        public static string BluetoothIco
        {
            get { return Messages.BluetoothIco; }
        }

        public static string ArchiveIco
        {
            get { return "archive.ico"; }
        }

        public static string DeletedFileIco
        {
            get { return "deleted_file.ico"; }
        }

        public static string DeletedFolderIco
        {
            get { return "deleted_folder.ico"; }
        }

        public static string ReparsePointIco
        {
            get { return "reparse_point.ico"; }
        }

        public static string GoogleTranslateIco
        {
            get { return "google_translate.ico"; }
        }

        public static string CarPlayIco
        {
            get { return "carplay.ico"; }
        }

        public static string PasswordsIco
        {
            get { return "Passwords.ico"; }
        }

        /// <summary>
        /// This property and the ones after it, up to SigmaIco, return bare names with no .ico
        /// suffix, unlike most members of this class.
        /// </summary>
        public static string batteryIco
        {
            get { return "BatteryGeo"; }
        }

        public static string GraphIco
        {
            get { return "Graph"; }
        }

        public static string AcquireIco
        {
            get { return "AcquireDataSource"; }
        }

        public static string iOSUsageIco
        {
            get { return "IosUsageGeo"; }
        }

        public static string iOSEventsIco
        {
            get { return "IosEventsGeo"; }
        }

        public static string safariIco
        {
            get { return "Safari"; }
        }

        public static string mobileIco
        {
            get { return "MobileImage"; }
        }

        public static string DroneIco
        {
            get { return "Drones"; }
        }

        public static string SigmaIco
        {
            get { return "Sigma"; }
        }

        /// <summary>
        /// Picks the icon for an overview category. It returns an empty string for categories that
        /// match neither the browser range nor a switch case.
        /// </summary>
        public static string GetOverviewIconName(OverviewType overviewType)
        {
            // Compares underlying numeric values, so every member declared between the two bounds,
            // including any member added there later, goes to BrowserIcons. A switch case below
            // for a value inside that range is never reached, so this depends on the enum's
            // declaration order.
            if (overviewType >= OverviewType.BrowsersHistoryOverview && overviewType <= OverviewType.BrowsersPasswordsOverview)
            {
                return BrowserIcons.GetIconName(overviewType);
            }

            // Several overview types share an icon. Seven picture-like types all return
            // PicturesIco, and the malware start, malware detection and suspicious files overviews
            // all return MalwareIco.
            switch (overviewType)
            {
                case OverviewType.ChatsOverview:
                    return ChatsIco;

                case OverviewType.DataTransferOverview:
                    return FileTransferIco;

                case OverviewType.CallsOverview:
                    return CallsIco;

                case OverviewType.ContactsOverview:
                    return ContactsIco;

                case OverviewType.VoiceMessagesOverview:
                    return VoiceMessageIco;

                // Matched here only if BrowsersOverviewStart lies outside the numeric range tested
                // above.
                case OverviewType.BrowsersOverviewStart:
                    return BrowsersIco;

                case OverviewType.ApplicationOverview:
                    return ApplicationsIco;

                case OverviewType.SmsOverview:
                    return SmsIco;

                case OverviewType.GeolocationOverview:
                    return GeolocationDataIco;

                case OverviewType.PaymentCardsOverview:
                    return PaymentCardsIco;

                case OverviewType.PaymentFavoritesOverview:
                    return PaymentFavoritesIco;

                case OverviewType.CalendarOverview:
                    return CalendarIco;

                case OverviewType.NotesOverview:
                    return NotesIco;

                case OverviewType.NetworkOverview:
                    return NetworkTrafficIco;

                case OverviewType.NewWifiOverview:
                    return WiFiIco;

                case OverviewType.BitCoinOverview:
                    return BitCoinIco;

                case OverviewType.BitCoinWalletsOverview:
                    return BitPurseIco;

                case OverviewType.TranslaterOverview:
                    return TranslaterIco;

                case OverviewType.RegistryOverviewStart:
                    return RegistryArtifactsIco;

                case OverviewType.MailOverview:
                    return MailIco;

                case OverviewType.PhotosOverview:
                case OverviewType.PhotosAlbums:
                case OverviewType.ScreenshotsOverview:
                case OverviewType.CameraPhotosOverview:
                case OverviewType.FacesOverview:
                case OverviewType.PicturesThumbnailsOverview:
                case OverviewType.CarvedPicturesOverview:
                    return PicturesIco;

                case OverviewType.VideosOverview:
                    return VideosIco;

                case OverviewType.DocumentOverview:
                    return DocumentIco;

                case OverviewType.EncryptedFilesOverview:
                    return EncryptedFilesIco;

                case OverviewType.CloudFilesOverview:
                    return CloudFilesIco;

                case OverviewType.FilesOverview:
                case OverviewType.OtherFilesOverview:
                    return FileIco;

                case OverviewType.DetectsP2P:
                    return P2PIco;

                case OverviewType.AudiosOverview:
                    return AudioProfileIco;

                case OverviewType.JumpLists:
                case OverviewType.LinkFilesOverview:
                    return JumplistsIco;

                case OverviewType.SystemLogsOverview:
                    return SystemEventLogsIco;

                case OverviewType.HistoryItems:
                    return HashIco;

                case OverviewType.DangerousGeoOverview:
                    return NoticeIco;

                case OverviewType.WirelessDetails:
                    return WirelessIco;

                case OverviewType.MalwareOverviewStart:
                    return MalwareIco;

                case OverviewType.WindowsTimelineOverview:
                    return TimelineWinIco;

                // Installed programs, installed apps and the application overview all share
                // ApplicationsIco.
                case OverviewType.InstalledProgramsOverview:
                    return ApplicationsIco;

                case OverviewType.TaxiOverview:
                    return TaxiIco;

                case OverviewType.HealthOverview:
                    return HealthNumberIco;

                case OverviewType.SleepOverview:
                    return SleepIco;

                case OverviewType.TrackOverview:
                    return TrackIco;

                case OverviewType.PasswordsOverview:
                    return PasswordsIco;

                case OverviewType.BrowserSnapshotsOverview:
                    return BrowsersSessionIco;

                // Location history shares the geolocation icon with GeolocationOverview.
                case OverviewType.LocationHistoryOverview:
                    return GeolocationDataIco;

                case OverviewType.MalwareDetectionOverview:
                    return MalwareIco;

                case OverviewType.Sigma:
                    return SigmaIco;

                case OverviewType.DronesOverview:
                    return DroneIco;

                case OverviewType.InstalledAppsOverview:
                    return ApplicationsIco;

                case OverviewType.FileActivityOverview:
                    return FileIco;

                case OverviewType.SuspiciousFilesOverview:
                    return MalwareIco;

                // Keychains share the registry icon, which resolves to Messages.IcoImage.
                case OverviewType.KeychainsOverviewStart:
                    return RegistryArtifactsIco;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Picks the icon for a predefined search type.
        /// </summary>
        public static string GetPredefinedSearchTypeIconName(PredefinedSearchEnum predefinedSearchType)
        {
            // Unlike the other switches, an unlisted search type falls back to the generic
            // SearchIco instead of an empty string. Urls resolves through UrlIco and JumplistsIco
            // to "jumplists_&_link_files.ico", and IpAddress resolves through IpConnecions.
            switch (predefinedSearchType)
            {
                case PredefinedSearchEnum.Passport:
                    return PassportIco;

                case PredefinedSearchEnum.Snils:
                    return SnilsIco;

                case PredefinedSearchEnum.TaxpayerID:
                    return TaxpayerIdIco;

                case PredefinedSearchEnum.CreditCards:
                    return PaymentCardsIco;

                case PredefinedSearchEnum.Emails:
                    return EmailAddressIco;

                case PredefinedSearchEnum.PhoneNumbers:
                    return PhoneNumberIco;

                case PredefinedSearchEnum.IpAddress:
                    return IpAddressIco;

                case PredefinedSearchEnum.MacAddress:
                    return MacAddressIco;

                case PredefinedSearchEnum.FilePath:
                    return FilePathIco;

                case PredefinedSearchEnum.Urls:
                    return UrlIco;

                case PredefinedSearchEnum.Coordinates:
                    return PostalCodeIco;

                case PredefinedSearchEnum.HealthNumber:
                    return HealthNumberIco;

                case PredefinedSearchEnum.VideoUrl:
                    return VideoUrlIco;

                case PredefinedSearchEnum.WebSearches:
                    return WebSearchIco;

                case PredefinedSearchEnum.BitcoinWalleAddress:
                    return BitCoinIco;

                default:
                    return SearchIco;
            }
        }

        /// <summary>
        /// kaSubType carries a second enum value whose meaning depends on kaType: a HistoryType,
        /// MailClientType, BrowserArtifactType, DataProfileType, RegistryArtifactType, DeviceType,
        /// VolumePartitionFlag, ProgramKind or ConnectionSource. -1, the default, means no subtype,
        /// and GetKaSubType returns it for objects matching none of its interfaces. Kinds that
        /// ignore the subtype return the same icon for any value.
        /// </summary>
        public static string GetIconName(KeyAbstractionType kaType, int kaSubType = -1)
        {
            switch (kaType)
            {
                case KeyAbstractionType.Root:
                    return TopLevelIco;

                case KeyAbstractionType.Bookmark:
                    return BookmarkIco;

                case KeyAbstractionType.History:
                    // Only the history case checks the subtype with Enum.IsDefined. A missing or
                    // undefined subtype returns null here, while the default case returns an empty
                    // string, so callers can receive either.
                    if (kaSubType == -1 || !Enum.IsDefined(typeof(HistoryType), kaSubType))
                    {
                        return null;
                    }

                    return GetIconName((HistoryType)kaSubType);

                case KeyAbstractionType.Conversation:
                case KeyAbstractionType.ChatMessage:
                case KeyAbstractionType.ChatAttachment:
                case KeyAbstractionType.GroupChat:
                case KeyAbstractionType.Channel:
                case KeyAbstractionType.ChatParticipant:
                case KeyAbstractionType.ChatStory:
                    return ChatsIco;

                // Mail items and attachments use the generic mail icon whatever the subtype.
                case KeyAbstractionType.Mail:
                case KeyAbstractionType.MailAttachment:
                    return Messages.MailIco;

                case KeyAbstractionType.MailAccount:
                case KeyAbstractionType.MailFolder:
                    // With a subtype, the value is cast to MailClientType without a range check
                    // and the mail table picks the client's icon; without one, the generic mail
                    // icon is used. GetKaSubType fills the subtype from
                    // IMailClientProvider.MailClientType.
                    if (kaSubType != -1)
                    {
                        return MailIcons.GetIconName((MailClientType)kaSubType);
                    }

                    return Messages.MailIco;

                case KeyAbstractionType.Browser:
                case KeyAbstractionType.BrowserProfile:
                    return BrowsersIco;

                // These kinds pass the key abstraction kind itself, not the subtype, to
                // BrowserIcons.
                case KeyAbstractionType.BrowserHistory:
                case KeyAbstractionType.BrowserDownload:
                case KeyAbstractionType.BrowserCookie:
                case KeyAbstractionType.BrowserFormValue:
                case KeyAbstractionType.BrowserPassword:
                case KeyAbstractionType.BrowserTopSite:
                case KeyAbstractionType.BrowserSession:
                case KeyAbstractionType.BrowserCache:
                case KeyAbstractionType.BrowserExtension:
                case KeyAbstractionType.BrowserAutofill:
                    return BrowserIcons.GetIconName(kaType);

                case KeyAbstractionType.BrowserArtifact:
                    // Passes the subtype to BrowserIcons as a BrowserArtifactType. GetKaSubType
                    // fills it from IBrowserArtifact.ArtifactType.
                    return BrowserIcons.GetIconName((BrowserArtifactType)kaSubType);

                case KeyAbstractionType.MemoryProcess:
                case KeyAbstractionType.MemoryArtifact:
                    return RamIco;

                case KeyAbstractionType.DataProfile:
                    if (kaSubType != -1)
                    {
                        // The subtype selects a profile data type descriptor, whose IconName is
                        // returned. GetKaSubType fills it from IDataAbstraction.DataProfileType.
                        return ProfileDataTypes.Get((DataProfileType)kaSubType).IconName;
                    }

                    return RamIco;

                case KeyAbstractionType.CarvedItem:
                case KeyAbstractionType.CarvedFragment:
                    return Messages.CarvedItemIco;

                case KeyAbstractionType.Picture:
                case KeyAbstractionType.Thumbnail:
                case KeyAbstractionType.Face:
                case KeyAbstractionType.Album:
                case KeyAbstractionType.Screenshot:
                    return PicturesIco;

                case KeyAbstractionType.EncryptedDocument:
                case KeyAbstractionType.EncryptedArchive:
                case KeyAbstractionType.EncryptedContainer:
                    return EncryptedFileIco;

                case KeyAbstractionType.Filter:
                    return FilterIco;

                case KeyAbstractionType.Video:
                case KeyAbstractionType.VideoFrame:
                case KeyAbstractionType.VideoClip:
                    return VideoProfileIco;

                case KeyAbstractionType.RegistryHive:
                case KeyAbstractionType.RegistryKey:
                case KeyAbstractionType.RegistryValue:
                case KeyAbstractionType.RegistryArtifact:
                case KeyAbstractionType.RegistryEntry:
                    if (kaSubType != -1)
                    {
                        // With a subtype, RegistryIconNameByType maps it, and that method returns
                        // Messages.IcoImage for any type outside its lists, the same as the branch
                        // without a subtype.
                        return RegistryIconNameByType((RegistryArtifactType)kaSubType);
                    }

                    return Messages.IcoImage;

                case KeyAbstractionType.File:
                    return FileIco;

                case KeyAbstractionType.Document:
                case KeyAbstractionType.DocumentPage:
                case KeyAbstractionType.DocumentImage:
                    return DocumentIco;

                case KeyAbstractionType.MobileBackup:
                case KeyAbstractionType.MobileBackupApp:
                case KeyAbstractionType.MobileBackupFile:
                case KeyAbstractionType.MobileBackupDomain:
                    return MobileDeviceBackupsIco;

                case KeyAbstractionType.Folder:
                    return FolderIco;

                case KeyAbstractionType.FileLink:
                case KeyAbstractionType.LinkFile:
                case KeyAbstractionType.ShellLink:
                case KeyAbstractionType.Shortcut:
                case KeyAbstractionType.UrlShortcut:
                    return FileLinkIco;

                case KeyAbstractionType.TimelineEvent:
                case KeyAbstractionType.TimelineDay:
                case KeyAbstractionType.TimelineRange:
                    return TimelineIco;

                case KeyAbstractionType.Disk:
                    // Casts the subtype to DeviceType. GetIconName(DeviceType) returns hdd.ico for
                    // every value it does not list, so a disk whose subtype matches no case shows
                    // the hard disk icon.
                    return GetIconName((DeviceType)kaSubType);

                case KeyAbstractionType.Partition:
                    return PartitionIco;

                case KeyAbstractionType.Volume:
                    return VolumeIco;

                case KeyAbstractionType.VolumePartition:
                    // GetKaSubType fills this from IVolumePartition.Flags; without a subtype the
                    // plain partition icon is used.
                    if (kaSubType != -1)
                    {
                        return GetIconName((VolumePartitionFlag)kaSubType);
                    }

                    return PartitionIco;

                case KeyAbstractionType.EventLog:
                case KeyAbstractionType.EventLogRecord:
                case KeyAbstractionType.EventLogChannel:
                    return SystemEventLogIco;

                case KeyAbstractionType.MediaFile:
                    return Messages.MediaIco;

                case KeyAbstractionType.Settings:
                case KeyAbstractionType.Configuration:
                case KeyAbstractionType.ConfigFile:
                case KeyAbstractionType.PlistFile:
                case KeyAbstractionType.PreferenceItem:
                    return Messages.SettingsIco;

                case KeyAbstractionType.TopLevelFolder:
                    return TopLevelIco;

                case KeyAbstractionType.Task:
                case KeyAbstractionType.TaskList:
                    return Messages.TaskIco;

                case KeyAbstractionType.Reminder:
                case KeyAbstractionType.ReminderList:
                    return Messages.ReminderIco;

                case KeyAbstractionType.SocialPost:
                case KeyAbstractionType.SocialComment:
                case KeyAbstractionType.SocialFriend:
                case KeyAbstractionType.SocialGroup:
                case KeyAbstractionType.SocialLike:
                    return Messages.SocialMediaIco;

                case KeyAbstractionType.Payment:
                case KeyAbstractionType.PaymentAccount:
                case KeyAbstractionType.Transaction:
                    return Messages.PaymentIco;

                case KeyAbstractionType.Location:
                case KeyAbstractionType.Route:
                    return Messages.GeolocationIco;

                case KeyAbstractionType.WifiNetwork:
                case KeyAbstractionType.WifiConnection:
                    return Messages.WifiIco;

                case KeyAbstractionType.UserAccount:
                case KeyAbstractionType.UserCredential:
                case KeyAbstractionType.AccountToken:
                    return Messages.UserAccountIco;

                case KeyAbstractionType.NetworkConnection:
                    return Messages.NetworkConnectionIco;

                case KeyAbstractionType.Snapshot:
                    return SnapshotIco;

                case KeyAbstractionType.SearchQuery:
                case KeyAbstractionType.SearchResult:
                case KeyAbstractionType.SearchTerm:
                    return Messages.SearchQueryIco;

                case KeyAbstractionType.Program:
                    // Every value other than Installed and Portable gets the system file icon.
                    ProgramKind programKind = (ProgramKind)kaSubType;

                    if (programKind == ProgramKind.Installed || programKind == ProgramKind.Portable)
                    {
                        return Messages.ProgramIco;
                    }

                    return Messages.SystemFileIco;

                case KeyAbstractionType.WirelessDevice:
                    // Only Bluetooth is told apart; every other value gets the wireless device
                    // icon.
                    if ((ConnectionSource)kaSubType == ConnectionSource.Bluetooth)
                    {
                        return Messages.BluetoothIco;
                    }

                    return Messages.WirelessDeviceIco;

                case KeyAbstractionType.FitnessActivity:
                case KeyAbstractionType.FitnessWorkout:
                case KeyAbstractionType.HeartRate:
                case KeyAbstractionType.StepCount:
                    return Messages.FitnessIco;

                case KeyAbstractionType.Navigation:
                    return Messages.NavigationIco;

                case KeyAbstractionType.Audio:
                case KeyAbstractionType.AudioTrack:
                    return AudioProfileIco;

                case KeyAbstractionType.EmailFile:
                    return MailIco;

                case KeyAbstractionType.WindowsTimelineActivity:
                    return TimelineWinIco;

                case KeyAbstractionType.HealthRecord:
                    return HealthNumberIco;

                case KeyAbstractionType.SleepRecord:
                    return SleepIco;

                case KeyAbstractionType.Track:
                    return TrackIco;

                case KeyAbstractionType.CrossCaseMatch:
                    return CrossCaseDetection;

                case KeyAbstractionType.IncidentInvestigation:
                    // The investigation kind forwards its own subtype to the incident type lookup.
                    // The four kinds below pass -1 instead, so only the kind varies in their
                    // lookup; the empty string and -1 fill the remaining two arguments in both
                    // calls.
                    return IncidentInvestigationIcons.GetIconName(IncidentInvestigationTypes.Get(kaType, kaSubType, "", -1));

                case KeyAbstractionType.IncidentArtifact:
                case KeyAbstractionType.IncidentIndicator:
                case KeyAbstractionType.IncidentEvent:
                case KeyAbstractionType.IncidentSummary:
                    return IncidentInvestigationIcons.GetIconName(IncidentInvestigationTypes.Get(kaType, -1, "", -1));

                case KeyAbstractionType.Translation:
                    return TranslaterIco;

                case KeyAbstractionType.Vehicle:
                    return Messages.VehicleIco;

                case KeyAbstractionType.BrowserSnapshot:
                    return BrowsersSessionIco;

                case KeyAbstractionType.Drone:
                    return DroneIco;

                // Kinds not listed give an empty string.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Derives the subtype that GetIconName expects by testing interfaces in a fixed order. The
        /// first match wins, so an object implementing both IDisk and IVolumePartition reports the
        /// disk's device type. Each enum is converted to its int value, and -1 means that no
        /// interface matched.
        /// </summary>
        private static int GetKaSubType(IKeyAbstraction ka)
        {
            if (ka is IDataAbstraction dataAbstraction)
            {
                return (int)dataAbstraction.DataProfileType;
            }

            if (ka is IDisk disk)
            {
                return (int)disk.Disk.DeviceType();
            }

            if (ka is IVolumePartition volumePartition)
            {
                return (int)volumePartition.Flags;
            }

            if (ka is IMailClientProvider mailContainer)
            {
                return (int)mailContainer.MailClientType;
            }

            if (ka is IBrowserArtifact browserArtifact)
            {
                return (int)browserArtifact.ArtifactType;
            }

            if (ka is IWirelessConfiguration wirelessConfiguration)
            {
                return (int)wirelessConfiguration.Type;
            }

            if (ka is INotificationArtifactBase notificationArtifact)
            {
                return (int)notificationArtifact.NotificationType;
            }

            return -1;
        }

        /// <summary>
        /// Checks run in order and the first matching interface decides. Contacts, database files
        /// and profiles go to their own overloads, favourites get the bookmark icon, and registry
        /// items are resolved before the generic kind switch.
        /// </summary>
        public static string IconName(this IKeyAbstraction ka)
        {
            if (ka is IContact contact)
            {
                return IconName(contact);
            }

            if (ka is IDbFile dbFile)
            {
                return IconName(dbFile);
            }

            // A key abstraction that is itself a profile takes its profile data type's icon, which
            // relies on the core profile cast inside IconName(IProfile).
            if (ka is IProfile profile)
            {
                return IconName(profile);
            }

            if (ka is IFavorite)
            {
                return BookmarkIco;
            }

            if (ka is IRegistryArtifact registryArtifact)
            {
                // IRegistryArtifact is tested before IItemBase so that software artifacts reach
                // the Software switch. If the order were swapped, an object implementing both
                // would be mapped only by its artifact type.
                return RegistryIconName(registryArtifact);
            }

            if (ka is IItemBase registryItem)
            {
                // The item's ArtifactType is cast to RegistryArtifactType, so its values must
                // follow that enum's numbering.
                return RegistryIconNameByType((RegistryArtifactType)registryItem.ArtifactType);
            }

            // Reached only by objects that none of the checks above matched.
            int kaSubType = GetKaSubType(ka);

            // A profile item whose interfaces give no subtype takes its profile's icon, or an
            // empty string when the profile is null. When a subtype was found, the kind switch
            // decides even for profile items.
            if (kaSubType == -1 && ka is IProfileItemKeyAbstraction profileItemKeyAbstraction)
            {
                return IconNameByProfile(profileItemKeyAbstraction.Profile);
            }

            return GetIconName(ka.KeyAbstractionType, kaSubType);
        }

        /// <summary>
        /// Only contacts have a tooltip, which names where they came from; every other key
        /// abstraction gets an empty string.
        /// </summary>
        public static string IconTooltip(this IKeyAbstraction ka)
        {
            if (ka is IContact contact)
            {
                return contact.IconToolTip();
            }

            return string.Empty;
        }

        /// <summary>
        /// Non-software artifacts go to the type table. Software artifacts are cast to
        /// ISoftwareInfo, which throws InvalidCastException if the artifact does not implement it,
        /// and their Software value selects the icon.
        /// </summary>
        private static string RegistryIconName(IRegistryArtifact registryArtifact)
        {
            if (registryArtifact.ArtifactType != RegistryArtifactType.Software)
            {
                return RegistryIconNameByType(registryArtifact.ArtifactType);
            }

            Software software = ((ISoftwareInfo)registryArtifact).Software();

            switch (software)
            {
                case Software.WindowsExplorer:
                    return WindowsExplorerIco;

                case Software.CommonFileDialog:
                    return CommonFileDialogIco;

                case Software.WirelessProfiles:
                    return WirelessIco;

                case Software.ProgramStartup:
                    return ProgramStartupIco;

                case Software.ConnectedUsbDevices:
                    return ConnectedUsbDevicesIco;

                case Software.InstalledApplications:
                    return ApplicationsIco;

                case Software.RecentDocuments:
                    return DocumentIco;

                case Software.WebBrowsers:
                    return BrowsersIco;

                case Software.ControlPanel:
                case Software.SystemPreferences:
                    return PreferencesIco;

                case Software.ShellBags:
                case Software.RecentFolders:
                case Software.SharedFolders:
                    return FolderIco;

                case Software.InstalledLanguages:
                    return LanguagesIco;

                case Software.WordWheelQuery:
                case Software.SearchHistory:
                case Software.TypedPaths:
                    return SearchIco;

                case Software.NetworkInterfaces:
                case Software.NetworkProfiles:
                case Software.NetworkShares:
                    return NetworkIco;

                case Software.ProxyExceptions:
                    return ProxyExceptionsIco;

                case Software.BluetoothDevices:
                case Software.BluetoothAdapters:
                case Software.BluetoothPairings:
                case Software.BluetoothConnections:
                    return BluetoothIco;

                // From here several cases return file names written inline rather than through a
                // property of this class.
                case Software.LogonScripts:
                case Software.LogoffScripts:
                    return "LogonScripts.ico";

                case Software.AppInitDlls:
                case Software.AppCertDlls:
                    return "AppInitDll.ico";

                case Software.ChangeDefaultFileAssociation:
                    return "ChangeDefaultFileAssociation.ico";

                case Software.ModifyExistingService:
                    return "ModifyExistingService.ico";

                case Software.ScheduledTasks:
                    return "ScheduledTask.ico";

                case Software.UserAssist:
                case Software.BamDam:
                case Software.ShimCache:
                case Software.AmCache:
                case Software.MuiCache:
                    return "EvidenceOfExecution.ico";

                // GraphIco, AcquireIco, iOSEventsIco, iOSUsageIco, batteryIco, mobileIco and
                // safariIco return names without .ico, so these cases give bare keys.
                case Software.ResourceUsage:
                    return GraphIco;

                case Software.InstalledPrograms:
                case Software.UninstalledPrograms:
                case Software.AppCompatFlags:
                case Software.AppPaths:
                case Software.PackagedApps:
                    return ApplicationsIco;

                case Software.SystemSettings:
                case Software.DeviceSettings:
                    return Messages.SettingsIco;

                case Software.AcquisitionInfo:
                case Software.DeviceAcquisition:
                    return AcquireIco;

                case Software.MediaPlayerRecent:
                case Software.MediaPlayerUrls:
                    return VideoUrlIco;

                case Software.IosEvents:
                    return iOSEventsIco;

                case Software.IosUsage:
                    return iOSUsageIco;

                case Software.BatteryUsage:
                    return batteryIco;

                case Software.IosLockState:
                    return IosLockedIco;

                case Software.Wallpapers:
                case Software.AccountPictures:
                    return PicturesIco;

                case Software.AudioDevices:
                    return AudioProfileIco;

                case Software.CarPlay:
                    return CarPlayIco;

                case Software.TimeZone:
                case Software.ComputerName:
                case Software.EnvironmentVariables:
                case Software.OperatingSystem:
                case Software.SystemInfo:
                case Software.Services:
                case Software.Drivers:
                case Software.Fonts:
                case Software.Printers:
                case Software.MountedDevices:
                case Software.Firewall:
                case Software.SecurityCenter:
                case Software.WindowsUpdate:
                case Software.ShutdownInfo:
                case Software.LastLoggedOnUser:
                case Software.DefaultUser:
                case Software.PowerSettings:
                case Software.LocalGroups:
                case Software.PasswordPolicy:
                case Software.AuditPolicy:
                case Software.RemoteDesktop:
                    return ListIco;

                case Software.MobileDevices:
                    return mobileIco;

                case Software.MobileBackups:
                    return MobileDiskImageIco;

                case Software.Safari:
                    return safariIco;

                case Software.UserAccounts:
                case Software.LocalUsers:
                case Software.UserProfiles:
                case Software.LogonSessions:
                case Software.UserSids:
                case Software.DomainUsers:
                    return ContactIconName;

                case Software.TypedFilePaths:
                    return FilePathIco;

                case Software.MicrosoftAccounts:
                case Software.CloudAccounts:
                case Software.EmailAccounts:
                case Software.SocialAccounts:
                    return Messages.UserAccountIco;

                case Software.Miscellaneous:
                    return Messages.OtherSoftwareIco;

                default:
                    // Unlisted software falls back to the enum's text plus ".ico". A named member
                    // gives its own name, and an undefined numeric value such as 999 gives
                    // "999.ico".
                    return string.Format("{0}.ico", software);
            }
        }

        /// <summary>
        /// Groups registry artifact types into the network, wireless, Windows timeline and list
        /// icons, and every other type falls to Messages.IcoImage. RegistryIconName sends only
        /// non-software types here, while IItemBase objects and key abstraction subtypes arrive
        /// directly.
        /// </summary>
        private static string RegistryIconNameByType(RegistryArtifactType registryArtifactType)
        {
            switch (registryArtifactType)
            {
                case RegistryArtifactType.Timebomber:
                case RegistryArtifactType.ExecutionTime:
                case RegistryArtifactType.EndTime:
                case RegistryArtifactType.SupportEnd:
                    return NetworkIco;

                case RegistryArtifactType.WirelessConfigured:
                    return WirelessIco;

                case RegistryArtifactType.TimelineItem:
                    return TimelineWinIco;

                case RegistryArtifactType.UserAssist:
                case RegistryArtifactType.CachedProgramsList:
                case RegistryArtifactType.MruItem:
                case RegistryArtifactType.InstalledComponents:
                case RegistryArtifactType.Download:
                case RegistryArtifactType.PortableDevice:
                case RegistryArtifactType.HardwareKey:
                case RegistryArtifactType.IoMassageStore:
                case RegistryArtifactType.RegistryHiveSummary:
                case RegistryArtifactType.HardwareProfile:
                case RegistryArtifactType.MobileDevice:
                case RegistryArtifactType.ComponentGroup:
                case RegistryArtifactType.ServiceComponent:
                case RegistryArtifactType.ComputerName:
                case RegistryArtifactType.ClsidEntry:
                case RegistryArtifactType.ApplicationResetItem:
                case RegistryArtifactType.TypedPath:
                case RegistryArtifactType.FileAssociation:
                case RegistryArtifactType.Font:
                case RegistryArtifactType.FileAttribute:
                case RegistryArtifactType.BootOptions:
                case RegistryArtifactType.RecoveryConsole:
                case RegistryArtifactType.ContextMenuHandler:
                case RegistryArtifactType.AppPath:
                case RegistryArtifactType.UserProfile:
                case RegistryArtifactType.SystemConfiguration:
                case RegistryArtifactType.RunProgram:
                case RegistryArtifactType.SecurityPolicy:
                case RegistryArtifactType.ActivePorts:
                    return ListIco;

                default:
                    return Messages.IcoImage;
            }
        }

        /// <summary>
        /// Wraps IconName(IProfile) for callers that may hold no profile. Both a null profile and a
        /// null icon name become an empty string, so no null is returned.
        /// </summary>
        private static string IconNameByProfile(IProfile profile)
        {
            if (profile == null)
            {
                return string.Empty;
            }

            return IconName(profile) ?? string.Empty;
        }

        /// <summary>
        /// Resolves the profile's data type through the resolver, then takes that type's icon. The
        /// profile must also be a Fennetor.Core.DataModel.Profile.IProfile, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public static string IconName(this IProfile profile)
        {
            int dataTypeInfoId = ProfileDataTypeResolver.GetDataTypeInfoId((Fennetor.Core.DataModel.Profile.IProfile)profile);
            return ProfileDataTypes.GetById(dataTypeInfoId).IconName;
        }


        /// <summary>
        /// Groups device and image types by family. Anything unlisted, including a plain
        /// PhysicalDisk, shows the hard disk icon.
        /// </summary>
        public static string GetIconName(DeviceType diskType)
        {
            switch (diskType)
            {
                case DeviceType.IosDevice:
                case DeviceType.IosBackup:
                    return IosIco;

                case DeviceType.MemoryDump:
                case DeviceType.HiberFile:
                case DeviceType.PageFile:
                case DeviceType.CrashDump:
                case DeviceType.VmemFile:
                case DeviceType.LimeDump:
                case DeviceType.ElfCore:
                case DeviceType.VmssFile:
                case DeviceType.BinDump:
                case DeviceType.AndroidMemoryDump:
                case DeviceType.IosMemoryDump:
                case DeviceType.MacMemoryDump:
                case DeviceType.LinuxMemoryDump:
                case DeviceType.ProcessDump:
                case DeviceType.VirtualMachineMemory:
                    return RamIco;

                case DeviceType.AffImage:
                    return AffIco;

                case DeviceType.AndroidBackup:
                case DeviceType.AndroidDevice:
                case DeviceType.AndroidPhysicalImage:
                case DeviceType.AndroidFileSystem:
                case DeviceType.AndroidAdbBackup:
                case DeviceType.AndroidAgent:
                case DeviceType.AndroidChipOff:
                case DeviceType.AndroidUserData:
                    return AndroidIco;

                case DeviceType.RemovableDrive:
                    return RemovableDeviceIco;

                case DeviceType.ZipArchive:
                case DeviceType.TarArchive:
                case DeviceType.SevenZipArchive:
                case DeviceType.RarArchive:
                case DeviceType.GzArchive:
                case DeviceType.TgzArchive:
                case DeviceType.Bz2Archive:
                    return ArchiveIco;

                case DeviceType.MobileImage:
                case DeviceType.ChipOffImage:
                    return MobileDiskImageIco;

                case DeviceType.RawImage:
                case DeviceType.VmdkImage:
                case DeviceType.VhdImage:
                case DeviceType.DmgImage:
                case DeviceType.VhdxImage:
                case DeviceType.Ex01Image:
                case DeviceType.Lx01Image:
                case DeviceType.SmartImage:
                    return DiskImageFileIco;

                case DeviceType.E01Image:
                    return E01Ico;

                // Encrypted backups and locked devices share the locked icon, apart from IosIco
                // for plain devices and backups.
                case DeviceType.IosEncryptedBackup:
                case DeviceType.IosLockedDevice:
                    return IosLockedIco;

                case DeviceType.LogicalFolder:
                case DeviceType.CloudFolder:
                    return FolderIco;

                case DeviceType.Ufd:
                case DeviceType.UfdReport:
                case DeviceType.UfdArchive:
                    return UfdIco;

                default:
                    return HddIco;
            }
        }

        /// <summary>
        /// Reads the wrapped disk's device type on each call and maps it through the switch above.
        /// </summary>
        public static string IconName(this IDisk disk)
        {
            return GetIconName(disk.Disk.DeviceType());
        }

        /// <summary>
        /// The mask test runs first, and when EnumExtensions.HasFlag reports it for the seven
        /// combined flags, the plain partition icon is returned. Otherwise the switch compares
        /// whole values, so only the exact values listed match. Another combination, such as
        /// Unallocated with MemoryMapped, gives an empty string unless the first test already
        /// returned.
        /// </summary>
        private static string GetIconName(VolumePartitionFlag flags)
        {
            if (EnumExtensions.HasFlag(flags, VolumePartitionFlag.Extended | VolumePartitionFlag.Dynamic | VolumePartitionFlag.Lvm | VolumePartitionFlag.Raid | VolumePartitionFlag.StorageSpace | VolumePartitionFlag.ApfsContainer | VolumePartitionFlag.ZfsPool))
            {
                return PartitionIco;
            }

            switch (flags)
            {
                case VolumePartitionFlag.Primary:
                case VolumePartitionFlag.Logical:
                    return PartitionIco;

                case VolumePartitionFlag.Unallocated:
                    return UnallocatedIco;

                case VolumePartitionFlag.MemoryMapped:
                    return MemoryProcessIco;

                // Matches only this exact six-flag combination, not any subset of it.
                case VolumePartitionFlag.Primary | VolumePartitionFlag.Unallocated | VolumePartitionFlag.Logical | VolumePartitionFlag.MemoryMapped | VolumePartitionFlag.Extended | VolumePartitionFlag.Dynamic:
                    return PartitionIco;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Type tests run in order and the first match decides; a file matching none gets the
        /// generic file icon. Pictures take their profile's icon, and the cast to
        /// IProfileItemKeyAbstraction throws InvalidCastException if the picture does not implement
        /// it.
        /// </summary>
        public static string IconName(this IDbFile dbFile)
        {
            if (dbFile is EvidenceCenter.DataModel.Images.View.IPicture)
            {
                return IconNameByProfile(((IProfileItemKeyAbstraction)dbFile).Profile);
            }

            if (dbFile is IEncryptedDocument)
            {
                return EncryptedFileIco;
            }

            // Encrypted documents are tested before plain documents, so an object matching both
            // gets the encrypted icon.
            if (dbFile is EvidenceCenter.DataModel.Document.View.IDocument)
            {
                return DocumentIco;
            }

            if (dbFile is IRegistryFile)
            {
                return Messages.IcoImage;
            }

            if (dbFile is IFileLink)
            {
                return FileLinkIco;
            }

            if (dbFile is IPrefetchFile)
            {
                return Messages.PrefetchFileIco;
            }

            if (dbFile is EvidenceCenter.DataModel.Video.View.IVideo)
            {
                return VideoProfileIco;
            }

            if (dbFile is EvidenceCenter.DataModel.Audio.IAudio)
            {
                return AudioProfileIco;
            }

            return FileIco;
        }

        /// <summary>
        /// Shared by the icon and tooltip overloads. The two delegates decide what to produce from
        /// the source disk or from the profile data type, so both texts follow the same branch.
        /// Items from a data source, or with no profile, describe the disk; otherwise the profile's
        /// DataTypeInfoId is looked up directly, without the resolver that IconName(IProfile) uses.
        /// </summary>
        private static string IconStringData(ConversationContainerInfo containerInfo, Func<IVolume, string> getDataSourceText, Func<ProfileDataTypeInfo, string> getProfileDataTypeText)
        {
            IProfile profile = containerInfo.Profile;

            if (containerInfo.Origin == ConversationOrigin.DataSource || profile == null)
            {
                return getDataSourceText(containerInfo.Disk);
            }

            // The cast throws InvalidCastException if the profile is not also the core profile
            // type.
            int dataTypeInfoId = ((Fennetor.Core.DataModel.Profile.IProfile)profile).DataTypeInfoId;
            return getProfileDataTypeText(ProfileDataTypes.GetById(dataTypeInfoId));
        }

        /// <summary>
        /// A contact from a data source gets its disk's device icon; a contact from a profile gets
        /// that profile data type's icon.
        /// </summary>
        public static string IconName(this IContact contact)
        {
            return IconStringData(new ConversationContainerInfo(contact), (IVolume disk) => GetIconName(disk.DeviceType()), (ProfileDataTypeInfo info) => info.IconName);
        }

        /// <summary>
        /// Follows the same branch as IconName(IContact) but returns the disk's display name or the
        /// data type's full name.
        /// </summary>
        public static string IconToolTip(this IContact contact)
        {
            return IconStringData(new ConversationContainerInfo(contact), (IVolume disk) => disk.GetDisplayName(), (ProfileDataTypeInfo info) => info.FullTypeName);
        }

        /// <summary>
        /// ConversationContainerInfo marks every thread as profile origin, so the disk's device
        /// icon is used only when the thread has no profile.
        /// </summary>
        public static string IconName(this IConversationThread thread)
        {
            return IconStringData(new ConversationContainerInfo(thread), (IVolume disk) => GetIconName(disk.DeviceType()), (ProfileDataTypeInfo info) => info.IconName);
        }

        public static string IconToolTip(this IConversationThread thread)
        {
            return IconStringData(new ConversationContainerInfo(thread), (IVolume disk) => disk.GetDisplayName(), (ProfileDataTypeInfo info) => info.FullTypeName);
        }

        /// <summary>
        /// Listed types map to cloud icons from Messages, and audio, music and video map to the
        /// media icon. Other types call getDefaultIcon; a missing callback or a null result from it
        /// gives an empty string, so this branch never returns null.
        /// </summary>
        public static string GetIconName(CloudFileType cloudFileType, Func<string> getDefaultIcon = null)
        {
            switch (cloudFileType)
            {
                case CloudFileType.Archive:
                    return Messages.CloudArchiveIco;

                case CloudFileType.Image:
                case CloudFileType.Photo:
                    return Messages.CloudImageIco;

                case CloudFileType.Document:
                case CloudFileType.Spreadsheet:
                    return Messages.CloudDocumentIco;

                case CloudFileType.Executable:
                    return Messages.CloudExecutableIco;

                case CloudFileType.Contact:
                    return Messages.CloudContactIco;

                case CloudFileType.Audio:
                case CloudFileType.Music:
                case CloudFileType.Video:
                    return Messages.MediaIco;

                default:
                    return getDefaultIcon?.Invoke() ?? string.Empty;
            }
        }

        /// <summary>
        /// Uses the same fallback rule as the cloud file overload: the callback's result, or an
        /// empty string when there is no callback or it returns null.
        /// </summary>
        public static string GetIconName(SystemFileType systemFileType, Func<string> getDefaultIcon = null)
        {
            switch (systemFileType)
            {
                case SystemFileType.Link:
                case SystemFileType.LnkFile:
                case SystemFileType.UrlFile:
                    return FileLinkIco;

                case SystemFileType.SuperfetchFile:
                    return Messages.SystemFileIco;

                case SystemFileType.ActivitiesCache:
                    return TimelineWinIco;

                default:
                    return getDefaultIcon?.Invoke() ?? string.Empty;
            }
        }

        /// <summary>
        /// An encrypted disk shows its own status. An unencrypted physical disk shows the status of
        /// its partition, and any other unencrypted disk shows nothing. A disk with no
        /// partition ends with a null partition and an empty result.
        /// </summary>
        public static string EncryptionStatusIconName(IDisk disk)
        {
            if (disk == null)
            {
                return string.Empty;
            }

            if (disk.IsEncrypted())
            {
                return GetEncryptionStatusIco(disk.EncryptionState);
            }

            if (disk.Disk.DeviceType() != DeviceType.PhysicalDisk)
            {
                return string.Empty;
            }

            return EncryptionStatusIconName(disk.Volume);
        }

        /// <summary>
        /// Returns a status only for an encrypted partition; a null or unencrypted one gives an
        /// empty string.
        /// </summary>
        public static string EncryptionStatusIconName(IPartition partition)
        {
            if (partition == null)
            {
                return string.Empty;
            }

            if (partition.IsEncrypted())
            {
                return GetEncryptionStatusIco(partition.EncryptionState());
            }

            return string.Empty;
        }

        /// <summary>
        /// Shows the volume partition's own status only when its volume shows none, so an encrypted
        /// volume's icon is not repeated on its partition entry. When that volume is encrypted but
        /// its status is Unnecessary, the volume result is empty and the partition's own status is
        /// used.
        /// </summary>
        public static string EncryptionStatusIconName(IVolumePartition volumePartition)
        {
            if (volumePartition == null)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(EncryptionStatusIconName(volumePartition.Volume)))
            {
                return GetEncryptionStatusIco(volumePartition.EncryptionStatus);
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns a status only for an encrypted volume, through GetEncryptionStatusIco.
        /// </summary>
        public static string EncryptionStatusIconName(IVolume volume)
        {
            if (volume == null)
            {
                return string.Empty;
            }

            if (volume.IsEncrypted())
            {
                return GetEncryptionStatusIco(volume.EncryptionStatus());
            }

            return string.Empty;
        }

        /// <summary>
        /// Forwards to HistoryTypeIcons; the History case of the key abstraction switch calls this
        /// only after checking the subtype.
        /// </summary>
        public static string GetIconName(HistoryType historyType)
        {
            return HistoryTypeIcons.GetIconName(historyType);
        }

        /// <summary>
        /// Each status names its own file inline; unlisted values give an empty string.
        /// </summary>
        public static string GetIconName(ProfileHistoryStatus phs)
        {
            switch (phs)
            {
                case ProfileHistoryStatus.InProcess:
                    return "InProcess.ico";

                case ProfileHistoryStatus.Success:
                    return "Success.ico";

                case ProfileHistoryStatus.Failed:
                    return "Failed.ico";

                case ProfileHistoryStatus.Errors:
                    return "Errors.ico";

                case ProfileHistoryStatus.NotExtracted:
                    return "NotExtracted.ico";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Decrypted and failed states get their own files, and DecryptionRequired resolves to
        /// "encrypted_files.ico". Unnecessary and unlisted values give an empty string, which the
        /// encryption methods above pass on as no icon.
        /// </summary>
        public static string GetEncryptionStatusIco(EncryptionStatus encryptionStatus)
        {
            switch (encryptionStatus)
            {
                case EncryptionStatus.Ok:
                    return "decrypted.ico";

                case EncryptionStatus.FailedDecrypt:
                    return "faileddecrypt.ico";

                case EncryptionStatus.DecryptionRequired:
                    return EncryptedFilesIco;

                case EncryptionStatus.Unnecessary:
                    return string.Empty;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Holds the origin, profile and source disk references read at construction, so
        /// IconStringData sees contacts and threads in one shape.
        /// </summary>
        private class ConversationContainerInfo
        {
            private readonly ConversationOrigin origin;
            private readonly IProfile profile;
            private readonly IVolume disk;

            public ConversationOrigin Origin
            {
                get { return origin; }
            }

            public IProfile Profile
            {
                get { return profile; }
            }

            public IVolume Disk
            {
                get { return disk; }
            }

            /// <summary>
            /// The contact must also implement IConversationContainer and
            /// IProfileItemKeyAbstraction, or either cast throws InvalidCastException. The
            /// container's Origin is converted to ConversationOrigin by its numeric value.
            /// </summary>
            public ConversationContainerInfo(IContact contact)
            {
                origin = (ConversationOrigin)((IConversationContainer)contact).Origin;
                profile = ((IProfileItemKeyAbstraction)contact).Profile;
                disk = contact.Disk;
            }

            /// <summary>
            /// Threads are always given Profile origin; only contacts carry an origin read from the
            /// object.
            /// </summary>
            public ConversationContainerInfo(IConversationThread thread)
            {
                origin = ConversationOrigin.Profile;
                profile = ((IProfileItemKeyAbstraction)thread).Profile;
                disk = thread.Disk;
            }
        }
    }
}

/*
 * Exposes a fixed set of localized interface strings as static read-only properties. Each property
 * passes one hard-coded resource key to LocalizationHelper.GetLocalizedStringResource and returns
 * whatever string that helper gives back. Every property is expression-bodied, so nothing is
 * stored: each read performs a fresh lookup, and there is no shared state or call order to
 * respect. The class is partial, so these members join those declared in other parts into a single
 * PropertiesTerms type. The property name is the compile-time handle that code binds to, while the
 * quoted key alone decides which resource entry is read.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    public static partial class PropertiesTerms
    {
        /// <summary>
        /// This key puts an underscore between Clustered and Face, unlike the key of ClusterFace
        /// below. The helper matches the key as a literal string, so changing its spelling only
        /// works if the resource entry is renamed to the same text.
        /// </summary>
        public static string ClusteredFace => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Clustered_Face");

        /// <summary>
        /// ClusterFace and ClusteredFace are separate properties with separate keys, so they can
        /// hold different texts. Folding one into the other would change what the readers of the
        /// removed property display.
        /// </summary>
        public static string ClusterFace => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ClusterFace");

        public static string PicturesWithClusteredFaces => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PicturesWithClusteredFaces");

        /// <summary>
        /// Like ClusteredFace, this key has an underscore before Faces. Nothing here derives a key
        /// from its member name; the two are kept in step by hand only.
        /// </summary>
        public static string ClusteredFaces => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Clustered_Faces");

        /// <summary>
        /// A label such as a filter name is fetched like any caption. The getter neither validates
        /// nor trims the result, so the text is shown exactly as the resource entry stores it.
        /// </summary>
        public static string ClusteringResultFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ClusteringResultFilterName");

        public static string FaceClusters => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FaceClusters");

        /// <summary>
        /// Each getter calls the helper on every access. A value read once and kept by the reader
        /// will not follow any later change in what the helper returns, but reading the property
        /// again will.
        /// </summary>
        public static string ScheduleRule => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleRule");

        public static string ScriptText => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScriptText");

        /// <summary>
        /// The title and the message for the same situation come from two keys and two independent
        /// lookups. A dialog that shows both makes two helper calls, and each returns the text
        /// current at the moment it is read.
        /// </summary>
        public static string AppleUnsupportedIOsTitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AppleUnsupportedIOsTitle");

        public static string AppleUnsupportedIOsMessage => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AppleUnsupportedIOsMessage");

        /// <summary>
        /// Properties whose names end in 0 or X are read the same way as the rest: the getter does
        /// no string formatting. Any value that has to be inserted into the returned text must be
        /// inserted by the code that reads it.
        /// </summary>
        public static string EnterPassphrase0 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterPassphrase0");

        /// <summary>
        /// The error text has its own key next to the prompt text, so the two can be worded and
        /// translated independently; neither property falls back to the other.
        /// </summary>
        public static string EnterPassphraseError0 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterPassphraseError0");

        /// <summary>
        /// This is the caption of the prompt whose body text comes from EnterPassphrase0; pairing
        /// them is left to the reader, as the class holds no link between properties.
        /// </summary>
        public static string EnterPassphraseTitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterPassphraseTitle");

        /// <summary>
        /// The getter returns only the looked-up display text. No token or account data is held or
        /// reached by this class.
        /// </summary>
        public static string GoogleSyncRefreshToken => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleSyncRefreshToken");

        public static string GoogleSyncConsentScreen => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleSyncConsentScreen");

        /// <summary>
        /// The two feature-availability messages are separate keys. Choosing which to show, such as
        /// a general case against a trial case, is not decided here; the class just returns both
        /// texts on request.
        /// </summary>
        public static string AgentBasedAcquisitionFeatureIsNotAvailable => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AgentBasedAcquisitionFeatureIsNotAvailable");

        public static string TrialDoesntContainAgentBasedAcquisitionFeature => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TrialDoesntContainAgentBasedAcquisitionFeature");

        /// <summary>
        /// These general labels stand before the list of service names and are read the same way,
        /// one key each.
        /// </summary>
        public static string GoogleUserAction => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleUserAction");

        public static string GoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleService");

        public static string GoogleKeepConsentScreen => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleKeepConsentScreen");

        public static string GoogleHistoryConsentScreen => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleHistoryConsentScreen");

        /// <summary>
        /// The service-name properties that follow form a flat list with one key each. The class
        /// offers no collection and no lookup by service identifier, so mapping an identifier to
        /// one of these labels is left to the reading code. Adding a service means adding both a
        /// property and a matching resource entry.
        /// </summary>
        public static string AndroidGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AndroidGoogleService");

        public static string ChromeGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ChromeGoogleService");

        public static string CloudSearchGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudSearchGoogleService");

        public static string DaydreamGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DaydreamGoogleService");

        public static string EntertainmentSpaceGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EntertainmentSpaceGoogleService");

        public static string GmailGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GmailGoogleService");

        public static string GoogleAnalyticsGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleAnalyticsGoogleService");

        public static string GoogleAppsGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleAppsGoogleService");

        public static string GoogleArtsGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleArtsGoogleService");

        /// <summary>
        /// As with every entry, the property name and the key's suffix match, so searching for
        /// either finds the other. That convention is kept by hand and is not enforced anywhere.
        /// </summary>
        public static string GoogleCloudGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleCloudGoogleService");

        public static string GoogleDevelopersGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleDevelopersGoogleService");

        public static string GoogleHomeGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleHomeGoogleService");

        public static string GooglePlayConsoleGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GooglePlayConsoleGoogleService");

        public static string GooglePlayGamesGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GooglePlayGamesGoogleService");

        public static string GooglePlayBooksGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GooglePlayBooksGoogleService");

        public static string GooglePlayMarketGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GooglePlayMarketGoogleService");

        public static string GooglePlayFilmsGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GooglePlayFilmsGoogleService");

        public static string GoogleStoreGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleStoreGoogleService");

        public static string GoogleAssistentGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleAssistentGoogleService");

        public static string GoogleDriveGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleDriveGoogleService");

        public static string GoogleCalendarGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleCalendarGoogleService");

        public static string GoogleMyBusinessGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleMyBusinessGoogleService");

        public static string GoogleNewsGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleNewsGoogleService");

        public static string GoogleLensGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleLensGoogleService");

        public static string GoogleTranslatorGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleTranslatorGoogleService");

        public static string GooglePlusGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GooglePlusGoogleService");

        public static string GuidebooksGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GuidebooksGoogleService");

        public static string InboxsGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InboxsGoogleService");

        public static string SocraticGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SocraticGoogleService");

        public static string WingMarketplaceGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WingMarketplaceGoogleService");

        public static string YouTubeGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_YouTubeGoogleService");

        /// <summary>
        /// From here the service labels drop the product prefix in their names. They are still
        /// separate keys and each needs its own resource entry.
        /// </summary>
        public static string AudioSearchGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AudioSearchGoogleService");

        public static string VoiceControlGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VoiceControlGoogleService");

        public static string MapsGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MapsGoogleService");

        public static string BooksGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BooksGoogleService");

        public static string NewsGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NewsGoogleService");

        public static string SearchGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchGoogleService");

        public static string SearchVideosGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchVideosGoogleService");

        public static string SearchImagesGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchImagesGoogleService");

        /// <summary>
        /// Like the entries around it, this label has no dependency on any other property, so
        /// entries in this list can be reordered or removed one at a time without touching the rest
        /// of the class.
        /// </summary>
        public static string PurchasesGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PurchasesGoogleService");

        public static string JourneysGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_JourneysGoogleService");

        public static string AdvertisementGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AdvertisementGoogleService");

        public static string RecommendationsGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecommendationsGoogleService");

        public static string HelpGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HelpGoogleService");

        public static string FinanceGoogleService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FinanceGoogleService");

        /// <summary>
        /// A lone view label sits between the service list and the chat-code entries; position in
        /// the class has no run-time meaning, so it can be read independently of its neighbours.
        /// </summary>
        public static string RecursiveView => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecursiveView");

        /// <summary>
        /// The window name, the instruction and the method name for the code-scanning flow are
        /// three separate lookups. A screen that shows all three gets each text from its own
        /// resource entry.
        /// </summary>
        public static string QrCodeWhatsAppWindowDisplayName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_QrCodeWhatsAppWindowDisplayName");

        public static string WhatsAppQrCodeInstruction => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WhatsAppQrCodeInstruction");

        public static string WhatsAppQrMethodName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WhatsAppQrMethodName");

        /// <summary>
        /// The event-category labels form a group of eight. As with the rest, they are independent
        /// lookups, and the class imposes no grouping or order at run time, so any display order
        /// comes from the code that lists them.
        /// </summary>
        public static string BrowserEvents => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BrowserEvents");

        public static string ChatEvents => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ChatEvents");

        public static string FileEvents => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileEvents");

        public static string MailEvents => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MailEvents");

        public static string SystemEvents => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SystemEvents");

        public static string IncidentInvestigationEvents => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IncidentInvestigationEvents");

        public static string MobileApplicationEvents => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MobileApplicationEvents");

        public static string OtherEvents => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OtherEvents");

        /// <summary>
        /// The event-kind labels that follow, from AddressCreated to WirelessNetworkLastConnected,
        /// appear in alphabetical order of property name. Keeping that order makes an entry easier
        /// to find but has no effect at run time.
        /// </summary>
        public static string AddressCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AddressCreated");

        public static string ArrivalTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ArrivalTime");

        public static string AutorunApplicationCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AutorunApplicationCreated");

        public static string AutorunApplicationModified => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AutorunApplicationModified");

        public static string BookmarkCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BookmarkCreated");

        public static string CacheAccessed => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CacheAccessed");

        public static string CacheEntryCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CacheEntryCreated");

        public static string CacheExpired => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CacheExpired");

        public static string CacheModified => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CacheModified");

        public static string CalendarEventFinished => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CalendarEventFinished");

        public static string CalendarEventStarted => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CalendarEventStarted");

        public static string CommentCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CommentCreated");

        public static string ComputerShutdown => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ComputerShutdown");

        public static string CookieCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CookieCreated");

        public static string CookieExpired => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CookieExpired");

        public static string CookieModified => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CookieModified");

        public static string CreatedInCloud => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatedInCloud");

        public static string CreditCardCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreditCardCreated");

        public static string CreditCardExpired => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreditCardExpired");

        /// <summary>
        /// Time-point labels such as this one share the same pattern: the property name minus
        /// nothing, the key equal to Properties_Terms_ plus that name.
        /// </summary>
        public static string DepartureTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DepartureTime");

        public static string DhcpLeaseObtained => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DhcpLeaseObtained");

        public static string DhcpLeaseTerminated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DhcpLeaseTerminated");

        public static string DigitalGenerationTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DigitalGenerationTime");

        public static string DownloadFinished => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DownloadFinished");

        public static string DownloadStarted => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DownloadStarted");

        public static string ExpirationTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExpirationTime");

        public static string FavoriteCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FavoriteCreated");

        public static string FavoriteLastAccessed => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FavoriteLastAccessed");

        public static string FileAccessed => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileAccessed");

        public static string FileCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileCreated");

        public static string FileModified => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileModified");

        public static string FormValueCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FormValueCreated");

        public static string FormValueLastUsed => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FormValueLastUsed");

        public static string GeoBookmarkCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GeoBookmarkCreated");

        public static string GpsStampCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GpsStampCreated");

        public static string HeartRateMeasureTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HeartRateMeasureTime");

        /// <summary>
        /// The three entries with this prefix are read like any other. The prefix appears the same
        /// way in the property names and in the keys, so it has to be kept in both if it is ever
        /// changed.
        /// </summary>
        public static string IiExecution => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IiExecution");

        public static string IiIntrusion => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IiIntrusion");

        public static string IiPersistence => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IiPersistence");

        public static string LastAccessedTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastAccessedTime");

        public static string LastExecutedTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastExecutedTime");

        public static string LastModifiedOnClient => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastModifiedOnClient");

        public static string LastModifiedTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastModifiedTime");

        public static string LogEventWritten => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LogEventWritten");

        /// <summary>
        /// Each of these labels returns text only. Nothing in the class records, counts or raises
        /// the events they name.
        /// </summary>
        public static string LoginFailed => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LoginFailed");

        public static string MailReceived => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MailReceived");

        public static string MailSent => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MailSent");

        public static string MessageReceived => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MessageReceived");

        public static string MessageSent => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MessageSent");

        public static string MessageTransferred => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MessageTransferred");

        /// <summary>
        /// NetworkConnectionCreated and WirelessNetworkConnectionCreated below are distinct keys,
        /// so the two can be worded differently even though their names overlap.
        /// </summary>
        public static string NetworkConnectionCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NetworkConnectionCreated");

        public static string NewBootTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NewBootTime");

        public static string NoteCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoteCreated");

        public static string NoteModified => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoteModified");

        public static string NotificationExpired => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotificationExpired");

        public static string NotificationTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotificationTime");

        /// <summary>
        /// OriginBootTime and NewBootTime are two separate entries with two keys. Neither is
        /// derived from the other, and both must exist in the resources to display.
        /// </summary>
        public static string OriginBootTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OriginBootTime");

        public static string OriginalGenerationTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OriginalGenerationTime");

        public static string PackageExpirationTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PackageExpirationTime");

        public static string PasswordChanged => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PasswordChanged");

        public static string PasswordCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PasswordCreated");

        public static string PasswordLastAccessed => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PasswordLastAccessed");

        public static string RegistryNodeModified => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RegistryNodeModified");

        public static string SleepEndTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SleepEndTime");

        public static string SleepStartTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SleepStartTime");

        public static string SmsReceived => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SmsReceived");

        public static string SmsSent => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SmsSent");

        public static string SoftwareInstalled => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SoftwareInstalled");

        public static string TelephoneCallWasPlaced => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TelephoneCallWasPlaced");

        public static string TrackEndTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TrackEndTime");

        public static string TrackStartTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TrackStartTime");

        public static string UnknownActionPerformed => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UnknownActionPerformed");

        public static string UrlFirstVisited => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UrlFirstVisited");

        public static string UrlLastVisited => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UrlLastVisited");

        public static string UsbDeviceInstalled => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UsbDeviceInstalled");

        /// <summary>
        /// A single key serves this combined label. No separate plugged or unplugged entry exists
        /// in this class, so a reader that wants to tell the two apart gets the same text for both.
        /// </summary>
        public static string UsbDevicePluggedUnplugged => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UsbDevicePluggedUnplugged");

        public static string WirelessNetworkConnectionCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WirelessNetworkConnectionCreated");

        public static string WirelessNetworkLastConnected => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WirelessNetworkLastConnected");

        /// <summary>
        /// The imperative label and the progressive label use distinct keys, so a command caption
        /// and a progress caption for the same operation each return their own text.
        /// </summary>
        public static string AfcCreateMobileBackupFor0 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AfcCreateMobileBackupFor0");

        public static string AfcCreatingMobileBackupFor0 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AfcCreatingMobileBackupFor0");

        /// <summary>
        /// The operation-progress labels below are independent lookups. None of them is built from
        /// a shared stem or combined with a file name here.
        /// </summary>
        public static string ConstructingFolderTree => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConstructingFolderTree");

        public static string KeyDictionaryExtractorTask => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_KeyDictionaryExtractorTask");

        public static string CopyingFile => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyingFile");

        public static string RemovingFile => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RemovingFile");

        public static string MovingFile => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MovingFile");

        public static string ReceivingFile => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReceivingFile");

        public static string SendingFile => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SendingFile");

        public static string UserHomeDirectory => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UserHomeDirectory");

        public static string CommandLineShell => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CommandLineShell");

        public static string FailedSendCode => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FailedSendCode");

        /// <summary>
        /// This text, like EnterPassphrase0, is returned unformatted. Whatever delay value the
        /// wording refers to has to be inserted by the code that displays it.
        /// </summary>
        public static string TryResendCodeAfterX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TryResendCodeAfterX");

        /// <summary>
        /// The three recovery help texts are separate keys selected by property name. Choosing
        /// which one fits a given device is left to the reader, since the class holds no selection
        /// logic.
        /// </summary>
        public static string RecoveryHelpIphone56 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecoveryHelpIphone56");

        public static string RecoveryHelpIphone7 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecoveryHelpIphone7");

        public static string RecoveryHelpIphoneX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecoveryHelpIphoneX");

        public static string VKontakte => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VKontakte");

        /// <summary>
        /// The six attach-data-source entries share a name prefix and a key prefix. They cover the
        /// action label, the selector title and hint, and three tooltips, each fetched by its own
        /// call.
        /// </summary>
        public static string AttachDataSource => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AttachDataSource");

        public static string AttachDataSourceSelectorTitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AttachDataSourceSelectorTitle");

        public static string AttachDataSourceSelectorHint => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AttachDataSourceSelectorHint");

        public static string AttachDataSourceDashboardTooltip => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AttachDataSourceDashboardTooltip");

        /// <summary>
        /// The tooltip for nested sources is a separate key from the plain dashboard tooltip. The
        /// getter does not fall back from one to the other if an entry is absent.
        /// </summary>
        public static string AttachDataSourceDashboardTooltipForNestedSources => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AttachDataSourceDashboardTooltipForNestedSources");

        public static string AttachDataSourceTreeViewTooltip => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AttachDataSourceTreeViewTooltip");

        /// <summary>
        /// Unlike most keys in the class, this one has no Properties_Terms_ prefix. The helper
        /// receives it exactly as written, so the resource entry must carry the same bare name for
        /// the lookup to match.
        /// </summary>
        public static string ToReattachDiskPleaseRun0UnderAdministrator => LocalizationHelper.GetLocalizedStringResource("ToReattachDiskPleaseRun0UnderAdministrator");

        /// <summary>
        /// This key also has no prefix. Adding a prefix to the string alone would make it name a
        /// different resource entry.
        /// </summary>
        public static string NeedAdminRightsTitle => LocalizationHelper.GetLocalizedStringResource("NeedAdminRightsTitle");

        /// <summary>
        /// The label, the command text and the progress text for the same backup are three keys.
        /// The two ending in 0 are returned unformatted, like the other such entries.
        /// </summary>
        public static string AndroidAdvancedAdbBackup => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AndroidAdvancedAdbBackup");

        public static string CreateAndroidAdvancedAdbBackupFor0 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateAndroidAdvancedAdbBackupFor0");

        public static string CreatingAndroidAdvancedAdbBackupFor0 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingAndroidAdvancedAdbBackupFor0");

        /// <summary>
        /// The final run of labels names kinds of audio and video equipment. Each is an independent
        /// lookup, and they share no state with one another or with the other entries in the class.
        /// </summary>
        public static string AudioVideo => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AudioVideo");

        public static string Camcoder => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Camcoder");

        public static string CarAudio => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CarAudio");

        public static string Handsfree => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Handsfree");

        public static string Headphones => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Headphones");

        public static string HiFi => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HiFi");

        public static string Loudspeaker => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Loudspeaker");

        public static string Microphone => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Microphone");

        public static string PortableAudio => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PortableAudio");

        /// <summary>
        /// The class part ends with this entry. New labels can go after it or into any other part
        /// of the partial class, as long as their property names are not already used in another
        /// part.
        /// </summary>
        public static string SetTopBox => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SetTopBox");

    }
}

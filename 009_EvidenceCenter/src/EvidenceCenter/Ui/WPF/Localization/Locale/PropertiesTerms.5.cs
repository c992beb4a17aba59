/*
 * Exposes a long run of read-only string properties, each of which returns the text stored under
 * one fixed resource key by passing that key to LocalizationHelper.GetLocalizedStringResource.
 * Every property is an expression-bodied getter, so the lookup runs again on each read and the
 * class keeps no state of its own: no field, cache or constructor. Apart from DescriptionColon and
 * PhoneUnderscore, each key is the prefix Properties_Terms_ followed by the property's exact name.
 * No call order is required: callers read whichever term they need, and any substitution into the
 * returned text is left to them.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    public static partial class PropertiesTerms
    {
        /// <summary>
        /// The key is a literal string, so changing it points this property at another resource
        /// entry. Renaming the property instead changes the public name that every caller uses.
        /// Nothing ties the two together, so they are kept in step by hand.
        /// </summary>
        public static string DefaultGatewayMac => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DefaultGatewayMac");
        public static string DnsSuffix => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DnsSuffix");
        public static string NetworkType => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NetworkType");
        public static string LanConnections => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LanConnections");
        /// <summary>
        /// Being static, this getter and the others are read through the type name. Because the
        /// class is static too, no instance of it can be made at all.
        /// </summary>
        public static string CloudImagerTaskName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudImagerTaskName");
        /// <summary>
        /// BirthDroidFile and BirthDroidVolume each read their own key, separate from DroidFile and
        /// DroidVolume below. The four labels can therefore be worded differently even though their
        /// names overlap.
        /// </summary>
        public static string BirthDroidFile => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BirthDroidFile");
        public static string BirthDroidVolume => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BirthDroidVolume");
        public static string DroidFile => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DroidFile");
        public static string DroidVolume => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DroidVolume");
        /// <summary>
        /// Each read makes a fresh call to the helper. Code that reads the same term many times in
        /// a loop performs one lookup per read. It can hold the value in a local if the text need
        /// not change during the loop.
        /// </summary>
        public static string HeaderFlags => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HeaderFlags");
        public static string MacVendor => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MacVendor");
        /// <summary>
        /// Whatever the helper returns is passed straight through, including anything it gives back
        /// for a key it cannot resolve. No null check or fallback text is applied here.
        /// </summary>
        public static string TimeTrackerCreated => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimeTrackerCreated");
        public static string CommonPath => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CommonPath");
        /// <summary>
        /// TargetMftEntryNumber and TargetMftSequenceNumber are two distinct keys. The class does
        /// not combine them, so a caller that shows both reads each property once.
        /// </summary>
        public static string TargetMftEntryNumber => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TargetMftEntryNumber");
        public static string TargetMftSequenceNumber => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TargetMftSequenceNumber");
        /// <summary>
        /// No boolean or setting lives here; like its neighbours, this getter returns only text.
        /// </summary>
        public static string ShowTitles => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowTitles");
        /// <summary>
        /// CreateMobileDeviceBackupFor and CreatingMobileDeviceBackupFor differ by one word and
        /// read separate keys. Using one where the other is meant shows a different resource entry.
        /// </summary>
        public static string CreateMobileDeviceBackupFor => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateMobileDeviceBackupFor");
        public static string CreatingMobileDeviceBackupFor => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingMobileDeviceBackupFor");
        /// <summary>
        /// The short key About still carries the Properties_Terms_ prefix, so it stays distinct
        /// from any key without that prefix.
        /// </summary>
        public static string About => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_About");
        /// <summary>
        /// These three timestamp labels mix full and shortened spellings (Authenticate, Auth). Each
        /// key copies its own property's spelling exactly, so a text search for one spelling misses
        /// the others.
        /// </summary>
        public static string AuthenticateRequestTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AuthenticateRequestTime");
        public static string AuthRequestReceivedTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AuthRequestReceivedTime");
        public static string AuthRequestSentTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AuthRequestSentTime");
        /// <summary>
        /// From Birthday down to RegistrationTime, each getter stands alone. Their order in the
        /// class has no effect on any lookup.
        /// </summary>
        public static string Birthday => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Birthday");
        public static string City => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_City");
        public static string Country => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Country");
        public static string Gender => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Gender");
        public static string Age => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Age");
        public static string HomePage => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HomePage");
        public static string IpCountry => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IpCountry");
        /// <summary>
        /// Each of the three last-modified labels has its own Description partner just below. The
        /// pairs share no code, so editing one key leaves its partner untouched.
        /// </summary>
        public static string LastAvatarModifiedTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastAvatarModifiedTime");
        public static string LastModifiedProfileTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastModifiedProfileTime");
        public static string LastMoodModifiedTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastMoodModifiedTime");
        /// <summary>
        /// Description variants append Description to both the name and the key. For example,
        /// LastAvatarModifiedTime reads Properties_Terms_LastAvatarModifiedTime, while this
        /// property reads Properties_Terms_LastAvatarModifiedTimeDescription.
        /// </summary>
        public static string LastAvatarModifiedTimeDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastAvatarModifiedTimeDescription");
        public static string LastModifiedProfileTimeDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastModifiedProfileTimeDescription");
        public static string LastMoodModifiedTimeDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastMoodModifiedTimeDescription");
        /// <summary>
        /// LastOnlineTime and LastOnlineTimeLocal are separate keys. This class converts no times;
        /// it only supplies the two labels.
        /// </summary>
        public static string LastOnlineTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastOnlineTime");
        public static string LastOnlineTimeLocal => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastOnlineTimeLocal");
        public static string Mood => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Mood");
        /// <summary>
        /// PhoneHome and PhoneOffice are independent keys, and this code makes neither fall back to
        /// the other.
        /// </summary>
        public static string PhoneHome => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PhoneHome");
        public static string PhoneOffice => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PhoneOffice");
        public static string PopularityOrder => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PopularityOrder");
        public static string Province => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Province");
        public static string RegistrationTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RegistrationTime");
        /// <summary>
        /// The two connection instructions read separate keys. This class picks neither; the caller
        /// reads the one it needs.
        /// </summary>
        public static string ConnectAndroidDeviceInstruction => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConnectAndroidDeviceInstruction");
        public static string ConnectAppleDeviceInstruction => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConnectAppleDeviceInstruction");
        /// <summary>
        /// LogicalDrive and LogicalDrives below are singular and plural names under separate keys.
        /// The class does no pluralising, so a caller choosing by count must pick the property
        /// itself.
        /// </summary>
        public static string LogicalDrive => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LogicalDrive");
        public static string PhysicalDrive => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PhysicalDrive");
        public static string WizardExit => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WizardExit");
        public static string DiskImagerDeviceInformation => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DiskImagerDeviceInformation");
        /// <summary>
        /// ImageFormat sits between two DiskImager-prefixed terms but has no such prefix itself, so
        /// its key is Properties_Terms_ImageFormat.
        /// </summary>
        public static string ImageFormat => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImageFormat");
        public static string DiskImagerImageInformation => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DiskImagerImageInformation");
        public static string LogicalDrives => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LogicalDrives");
        public static string EventLogTypeFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EventLogTypeFilterName");
        /// <summary>
        /// ToastNotification, BadgeNotification and TileNotification are three unrelated getters.
        /// No enum or switch in this class maps notification kinds to these labels.
        /// </summary>
        public static string ToastNotification => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ToastNotification");
        public static string NotificationsList => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotificationsList");
        public static string ReadingNotifications => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingNotifications");
        /// <summary>
        /// Notifications and NotificationsList read distinct keys even though one name contains the
        /// other. Each getter passes its whole key string as written.
        /// </summary>
        public static string Notifications => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Notifications");
        public static string ApplicationName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ApplicationName");
        public static string LaunchArgument => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LaunchArgument");
        public static string PathsToPictures => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PathsToPictures");
        public static string GraphDataList => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GraphDataList");
        /// <summary>
        /// Status strings like this one are looked up at the moment of reading. A caller that reads
        /// the text once and keeps the string keeps that text, even if a later read would return
        /// something different.
        /// </summary>
        public static string Authenticating => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Authenticating");
        public static string SelectAndroidDevice => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectAndroidDevice");
        public static string SelectAppleDeviceDataWillBeAcquiredFrom => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectAppleDeviceDataWillBeAcquiredFrom");
        /// <summary>
        /// Long, sentence-style names still follow the rule that the name equals the key. The key
        /// repeats the property's spelling letter for letter.
        /// </summary>
        public static string DoNotDisconnectFromInternentWhileTheToolAcquiresData => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DoNotDisconnectFromInternentWhileTheToolAcquiresData");
        public static string AuthenticationFailed => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AuthenticationFailed");
        public static string WaitingForAuthorizationUsingConsentScreen => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WaitingForAuthorizationUsingConsentScreen");
        /// <summary>
        /// Names ending in X, such as this one and DiskImagerCantOpenDiskX, keep the X in the key
        /// as well. The getter returns the raw resource text and fills in nothing, so the caller
        /// must insert any value it wants shown.
        /// </summary>
        public static string DiskImagerCantOpenDiskImageForVerificationX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DiskImagerCantOpenDiskImageForVerificationX");
        public static string DiskImagerCantOpenDiskX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DiskImagerCantOpenDiskX");
        /// <summary>
        /// DiskImagerImageCreatedX ends in X, but the two verification terms after it do not. This
        /// class treats all three alike, returning the stored text unchanged.
        /// </summary>
        public static string DiskImagerImageCreatedX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DiskImagerImageCreatedX");
        public static string DiskImagerImageVerificationCompleted => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DiskImagerImageVerificationCompleted");
        public static string DiskImagerVerificationStarted => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DiskImagerVerificationStarted");
        /// <summary>
        /// The consent-screen and refresh-token entries are plain text lookups. No token,
        /// credential or account data passes through these getters.
        /// </summary>
        public static string GoogleDriveConsentScreen => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleDriveConsentScreen");
        public static string GoogleDriveRefreshToken => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleDriveRefreshToken");
        public static string GmailConsentScreen => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GmailConsentScreen");
        /// <summary>
        /// LoginPassword and PhoneNumberCode return label text only. Nothing a user enters is held
        /// here.
        /// </summary>
        public static string LoginPassword => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LoginPassword");
        public static string PhoneNumberCode => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PhoneNumberCode");
        public static string GraphIsBuilding => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GraphIsBuilding");
        /// <summary>
        /// ConfirmADBAcquisitionManual, ConfirmADBAcquisitionTitle and
        /// ConfirmADBAuthorizationSubtitle are scattered rather than grouped. Each stands alone, so
        /// reordering these lines changes nothing at runtime.
        /// </summary>
        public static string ConfirmADBAcquisitionManual => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConfirmADBAcquisitionManual");
        public static string UnlockMobileDeviceForBackup => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UnlockMobileDeviceForBackup");
        public static string TrustThisComputer => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TrustThisComputer");
        public static string ITunesServiceIsUnavailable => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ITunesServiceIsUnavailable");
        public static string ConfirmADBAcquisitionTitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConfirmADBAcquisitionTitle");
        /// <summary>
        /// The three Waiting terms each map to their own key. The class holds no progress state, so
        /// the caller decides which one is shown and when.
        /// </summary>
        public static string WaitingForConfirmationToStartTheBackup => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WaitingForConfirmationToStartTheBackup");
        public static string WaitingForUnlockYourDevice => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WaitingForUnlockYourDevice");
        public static string WaitingForTrustThePc => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WaitingForTrustThePc");
        public static string ConfirmADBAuthorizationSubtitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConfirmADBAuthorizationSubtitle");
        public static string ConfirmStartBackupProcessOnAndroidDevice => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConfirmStartBackupProcessOnAndroidDevice");
        /// <summary>
        /// The six CloudCapability terms share only a name prefix. This class has no list or
        /// collection of them, so a caller that wants all six reads each property in turn.
        /// </summary>
        public static string CloudCapabilityBackupFiles => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudCapabilityBackupFiles");
        public static string CloudCapabilityBackupInfo => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudCapabilityBackupInfo");
        public static string CloudCapabilityDevicesWithBackup => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudCapabilityDevicesWithBackup");
        public static string CloudCapabilityFindMyiPhone => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudCapabilityFindMyiPhone");
        public static string CloudCapabilityMetainfoAboutFiles => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudCapabilityMetainfoAboutFiles");
        public static string CloudCapabilityUseiTunesFormat => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudCapabilityUseiTunesFormat");
        /// <summary>
        /// CheckedItemsX, TotalItemsX and ShownItemsX return the resource text without any count.
        /// The class has no access to item numbers, so a caller that shows counts adds them itself.
        /// </summary>
        public static string CheckedItemsX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CheckedItemsX");
        public static string TotalItemsX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TotalItemsX");
        public static string ShownItemsX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShownItemsX");
        /// <summary>
        /// The FilterName terms, here and later, are ordinary getters like the rest. The suffix is
        /// part of both the name and the key, for example Properties_Terms_FirstNameFilterName.
        /// </summary>
        public static string FirstNameFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FirstNameFilterName");
        public static string LastNameFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastNameFilterName");
        public static string PhoneFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PhoneFilterName");
        /// <summary>
        /// This is one of two exceptions to the name-equals-key rule. The property is
        /// PhoneUnderscore, but the key has an extra underscore: Properties_Terms_Phone_Underscore.
        /// Searching the resources for the property name alone will not find this entry.
        /// </summary>
        public static string PhoneUnderscore => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Phone_Underscore");
        public static string BadgeNotification => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BadgeNotification");
        public static string TileNotification => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TileNotification");
        /// <summary>
        /// WindowsNotifications and IosNotifications read separate keys, and nothing here chooses
        /// between them by platform.
        /// </summary>
        public static string WindowsNotifications => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsNotifications");
        public static string IosNotifications => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IosNotifications");
        /// <summary>
        /// NotificationType and NotificationTypeFilterName further down are distinct keys, so the
        /// two labels can be edited independently.
        /// </summary>
        public static string NotificationType => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotificationType");
        public static string MimeTypeFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MimeTypeFilterName");
        /// <summary>
        /// AccessTime, ModificationTime and SyncTime are label text only. No time value is read or
        /// formatted by these getters.
        /// </summary>
        public static string AccessTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AccessTime");
        public static string ModificationTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ModificationTime");
        public static string SyncTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SyncTime");
        /// <summary>
        /// CannotOpenFileX and AreYouSureToOpenExecutableFileX end in X and, like the other such
        /// names, come back unformatted. The caller adds whatever file name it means to show.
        /// </summary>
        public static string CannotOpenFileX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CannotOpenFileX");
        public static string AreYouSureToOpenExecutableFileX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AreYouSureToOpenExecutableFileX");
        public static string AreYouSureDeleteCase => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AreYouSureDeleteCase");
        public static string WiFiConnectionTimeFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WiFiConnectionTimeFilterName");
        public static string Tag => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Tag");
        /// <summary>
        /// Only the label text is returned; no size or unit is computed here.
        /// </summary>
        public static string ChunkSize => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ChunkSize");
        public static string SystemDate => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SystemDate");
        public static string NotificationTimeFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotificationTimeFilterName");
        public static string NotificationTypeFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotificationTypeFilterName");
        /// <summary>
        /// RefreshToken is a separate key from GoogleDriveRefreshToken above, so the general and
        /// the service-specific labels can differ.
        /// </summary>
        public static string RefreshToken => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RefreshToken");
        public static string DownloadedTimeFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DownloadedTimeFilterName");
        /// <summary>
        /// AnalysisTaskNameX and TriageAnalysisOfX carry a single trailing X, while
        /// AnalysisInProgressWXYZ carries four letters. The getters treat all three the same and
        /// return the stored text as it is.
        /// </summary>
        public static string AnalysisTaskNameX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalysisTaskNameX");
        public static string TriageAnalysisOfX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TriageAnalysisOfX");
        public static string AnalysisInProgressWXYZ => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalysisInProgressWXYZ");
        public static string JumplistsAndLnk => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_JumplistsAndLnk");
        public static string MalwareProcessesAndFiles => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MalwareProcessesAndFiles");
        /// <summary>
        /// ExecutableFileName, PFDExecutableFileName and ExecutableFileNameFilterName are three
        /// distinct keys. Each can be worded on its own, and editing one does not touch the others.
        /// </summary>
        public static string ExecutableFileName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExecutableFileName");
        public static string ExecutableFileSize => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExecutableFileSize");
        public static string LastRunTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastRunTime");
        public static string OSVersion => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OSVersion");
        /// <summary>
        /// PFD-prefixed names keep that prefix in the key, for example
        /// Properties_Terms_PFDExecutableFileName. They are therefore separate entries from the
        /// unprefixed terms nearby.
        /// </summary>
        public static string PFDExecutableFileName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PFDExecutableFileName");
        /// <summary>
        /// This term has no PFD prefix even though PFD terms surround it. Its partner without the
        /// Description suffix is ExecutableFileSize.
        /// </summary>
        public static string ExecutableFileSizeDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExecutableFileSizeDescription");
        public static string PFDHash => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PFDHash");
        public static string PFDLastRunTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PFDLastRunTime");
        /// <summary>
        /// PFDOsVersion and OSVersion differ in letter case as well as prefix. Each key copies its
        /// own property's casing, so the strings passed to the helper are
        /// Properties_Terms_PFDOsVersion and Properties_Terms_OSVersion.
        /// </summary>
        public static string PFDOsVersion => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PFDOsVersion");
        public static string PFDRunCount => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PFDRunCount");
        /// <summary>
        /// ReferencedFiles, ReferencedFolders and ReferencedVolumes each have a FilterName
        /// counterpart and a PFD-prefixed counterpart below, giving nine separate keys in all.
        /// </summary>
        public static string ReferencedFiles => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReferencedFiles");
        public static string ReferencedFolders => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReferencedFolders");
        public static string ReferencedVolumes => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReferencedVolumes");
        /// <summary>
        /// RunCount and PFDRunCount are separate entries, like the other PFD pairs.
        /// </summary>
        public static string RunCount => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RunCount");
        /// <summary>
        /// LastRunTime1 through LastRunTime7 are seven fixed getters, not an indexed lookup. A
        /// caller that picks one by number must map the number to the property itself, for example
        /// 3 to LastRunTime3. No getter exists for 0 or 8, and all seven are separate from the
        /// unnumbered LastRunTime.
        /// </summary>
        public static string LastRunTime1 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastRunTime1");
        public static string LastRunTime2 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastRunTime2");
        public static string LastRunTime3 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastRunTime3");
        public static string LastRunTime4 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastRunTime4");
        public static string LastRunTime5 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastRunTime5");
        public static string LastRunTime6 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastRunTime6");
        public static string LastRunTime7 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastRunTime7");
        /// <summary>
        /// The three OsVersion labels and UnknownOsVersion are separate keys. No version detection
        /// happens here, so choosing the right label for a given system is the caller's job.
        /// </summary>
        public static string OsVersionVistaOrWin7 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OsVersionVistaOrWin7");
        public static string OsVersionWin8xOrWin2012x => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OsVersionWin8xOrWin2012x");
        public static string OsVersionWinXpOrWin2K3 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OsVersionWinXpOrWin2K3");
        public static string PrefetchFile => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PrefetchFile");
        public static string UnknownOsVersion => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UnknownOsVersion");
        /// <summary>
        /// The FilterName run from here to ReferencedVolumesFilterName repeats terms seen above,
        /// each under a different key. Filter labels and display labels can therefore differ.
        /// </summary>
        public static string ExecutableFileNameFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExecutableFileNameFilterName");
        public static string HashFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HashFilterName");
        public static string OsVersionFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OsVersionFilterName");
        public static string ReferencedFilesFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReferencedFilesFilterName");
        public static string ReferencedFoldersFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReferencedFoldersFilterName");
        public static string ReferencedVolumesFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReferencedVolumesFilterName");
        /// <summary>
        /// PFDReferencedFileNames uses FileNames rather than Files. Its key is not simply the PFD
        /// prefix added to ReferencedFiles.
        /// </summary>
        public static string PFDReferencedFileNames => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PFDReferencedFileNames");
        public static string PFDReferencedFolderNames => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PFDReferencedFolderNames");
        public static string PFDReferencedVolumes => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PFDReferencedVolumes");
        public static string CookieValueFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CookieValueFilterName");
        /// <summary>
        /// EarlyThan0 and LaterThan0 keep the trailing 0 in both the name and the key. The getters
        /// insert no value, so anything shown next to or inside this text comes from the caller.
        /// </summary>
        public static string EarlyThan0 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EarlyThan0");
        public static string LaterThan0 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LaterThan0");
        /// <summary>
        /// This is the second exception to the name-equals-key rule: DescriptionColon reads
        /// Properties_Terms_Description_Colon, which has an underscore the property name lacks.
        /// </summary>
        public static string DescriptionColon => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Description_Colon");
        public static string EventOrganizerFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EventOrganizerFilterName");
        public static string LocationFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LocationFilterName");
        public static string OriginPath => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OriginPath");
        /// <summary>
        /// OriginPath and OriginPathDescription form another name and Description pair under two
        /// keys.
        /// </summary>
        public static string OriginPathDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OriginPathDescription");
        public static string Version => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Version");
        public static string OpenFolder => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenFolder");
        public static string ConversationDirectionFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConversationDirectionFilterName");
        /// <summary>
        /// The three Ip FilterName terms each read their own key and do not reuse IpCountry or the
        /// network terms at the top of the class.
        /// </summary>
        public static string IpAddressFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IpAddressFilterName");
        public static string IpDefaultGatewayFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IpDefaultGatewayFilterName");
        public static string IpConnectionTimeFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IpConnectionTimeFilterName");
        public static string Container => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Container");
        public static string Process => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Process");
        public static string CopyToClipboard => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyToClipboard");
        public static string CreateReport => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateReport");
        /// <summary>
        /// CreateReport and CreateReportUnderscore are distinct keys. Unlike PhoneUnderscore, this
        /// key keeps the property name unchanged, with no extra underscore.
        /// </summary>
        public static string CreateReportUnderscore => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateReportUnderscore");
        public static string OpenLarge => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenLarge");
        public static string TimePositionDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimePositionDescription");
        /// <summary>
        /// ShowOnStructure and ShowOnArtifacts return label text only; any action they describe is
        /// carried out by the caller.
        /// </summary>
        public static string ShowOnStructure => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowOnStructure");
        public static string ShowOnArtifacts => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowOnArtifacts");
        /// <summary>
        /// The SelectingDiskImageFile terms come as Title, Subtitle and Path: three keys with a
        /// shared stem. The class does not bundle them, so each is read separately.
        /// </summary>
        public static string SelectingDiskImageFileTitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectingDiskImageFileTitle");
        public static string SelectingDiskImageFileSubtitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectingDiskImageFileSubtitle");
        public static string SelectingDiskImageFilePath => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectingDiskImageFilePath");
        /// <summary>
        /// The SelectingMobileDeviceBackupFile set follows the disk-image set, with the same Title,
        /// Subtitle and Path endings under its own stem.
        /// </summary>
        public static string SelectingMobileDeviceBackupFileTitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectingMobileDeviceBackupFileTitle");
        public static string SelectingMobileDeviceBackupFileSubtitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectingMobileDeviceBackupFileSubtitle");
        public static string SelectingMobileDeviceBackupFilePath => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectingMobileDeviceBackupFilePath");
        /// <summary>
        /// The SelectingRamMemoryImageFile set has Title and Subtitle only. Like every getter here,
        /// these return whatever text the helper gives for their key.
        /// </summary>
        public static string SelectingRamMemoryImageFileTitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectingRamMemoryImageFileTitle");
        public static string SelectingRamMemoryImageFileSubtitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectingRamMemoryImageFileSubtitle");
    }
}

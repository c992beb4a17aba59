/*
 * Exposes localized UI text as static read-only properties, each of which passes a fixed resource
 * key to LocalizationHelper.GetLocalizedStringResource and returns whatever that call yields.
 * Every key here is the literal prefix Properties_Terms_ followed by the property's own name. For
 * example, reading DataSources looks up Properties_Terms_DataSources. Each property is
 * expression-bodied, so the lookup runs again on every read rather than being stored in a field.
 * The class therefore holds no state of its own and needs no setup or call order.
 */
using System;

namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	public static partial class PropertiesTerms
	{
		/// <summary>
		/// The key is a plain string literal, so renaming this property does not rename the key.
		/// The resource entry and the literal have to be kept in step by hand, and a mismatch only
		/// shows up at run time, when the helper is asked for a key it may not have.
		/// </summary>
		public static string SelectingRamMemoryImageFilePath => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectingRamMemoryImageFilePath");
		public static string SelectingFolderForAnalysisTitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectingFolderForAnalysisTitle");
		public static string SelectingFolderForAnalysisSubtitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectingFolderForAnalysisSubtitle");
		public static string SelectingFolderForAnalysisPath => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectingFolderForAnalysisPath");
		/// <summary>
		/// Nothing is cached in this class, so two reads of DataSources make two helper calls. If
		/// the helper's answer depends on a current language setting, a read made after a switch
		/// reflects the new setting; any caching is up to the helper.
		/// </summary>
		public static string DataSources => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DataSources");
		public static string AutomaticSearches => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AutomaticSearches");
		public static string RegularExpression => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RegularExpression");
		public static string WordOrPhrase => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WordOrPhrase");
		public static string WordsFromFile => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WordsFromFile");
		/// <summary>
		/// The text comes back exactly as the helper returns it, and this getter inserts no count.
		/// Any number a caller wants shown alongside it must be added by that caller after the
		/// read.
		/// </summary>
		public static string NumberOfDeletedRecordsX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NumberOfDeletedRecordsX");
		public static string NumberOfJournalRecordsX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NumberOfJournalRecordsX");
		public static string StoppingRunningTasks => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StoppingRunningTasks");

		/// <summary>
		/// FileLocalOffset and FileLocalOffsetDescription are two unrelated lookups that are paired
		/// only by naming. Changing one resource entry leaves the other as it was.
		/// </summary>
		public static string FileLocalOffset => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileLocalOffset");
		public static string FileLocalOffsetDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileLocalOffsetDescription");

		/// <summary>
		/// This is a label lookup only; reading it starts no cancellation and touches no task
		/// state.
		/// </summary>
		public static string CancelAllTasks => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CancelAllTasks");

		/// <summary>
		/// Singular and plural wordings are separate keys. The choice between them is made by which
		/// property a caller reads, not by any count passed in.
		/// </summary>
		public static string WirelessConfiguration => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WirelessConfiguration");
		public static string WirelessConfigurations => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WirelessConfigurations");
		public static string BluetoothName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BluetoothName");
		public static string SecurityType => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SecurityType");
		public static string IsHidden => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsHidden");
		public static string Psm => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Psm");
		public static string RfCommChannel => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RfCommChannel");
		public static string AutoLogin => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AutoLogin");
		public static string Bssid => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Bssid");
		public static string IsPersonalHotspot => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsPersonalHotspot");
		public static string IsDisabled => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsDisabled");
		public static string IsTemporarilyDisabled => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsTemporarilyDisabled");

		/// <summary>
		/// Some description keys name a specific medium and others are generic. They are
		/// independent lookups, so reading the generic one never falls back to or combines the
		/// specific ones, and each needs its own resource entry.
		/// </summary>
		public static string BluetoothNameDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BluetoothNameDescription");
		public static string WiFiNameDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WiFiNameDescription");
		public static string WirelessNameDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WirelessNameDescription");
		public static string BluetoothSecurityTypeDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BluetoothSecurityTypeDescription");
		public static string WiFiSecurityTypeDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WiFiSecurityTypeDescription");
		public static string SecurityTypeDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SecurityTypeDescription");
		public static string IsBluetoothHiddenDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsBluetoothHiddenDescription");
		public static string IsWiFiHiddenDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsWiFiHiddenDescription");
		public static string IsHiddenDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsHiddenDescription");
		public static string PsmDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PsmDescription");
		public static string RfCommChannelDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RfCommChannelDescription");
		public static string AutoLoginDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AutoLoginDescription");
		public static string BssidDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BssidDescription");
		public static string LastConnectedUtcDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastConnectedUtcDescription");
		public static string IsPersonalHotspotDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsPersonalHotspotDescription");
		public static string IsDisabledDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsDisabledDescription");
		public static string IsTemporarilyDisabledDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsTemporarilyDisabledDescription");

		/// <summary>
		/// Filter labels follow the same pattern. Adding a new filter label means adding a property
		/// here and a resource entry whose key is the prefix plus that exact property name.
		/// </summary>
		public static string BluetoothNameFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BluetoothNameFilterName");
		public static string WiFiNameFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WiFiNameFilterName");
		public static string SecurityTypeFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SecurityTypeFilterName");
		public static string IsHiddenFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsHiddenFilterName");
		public static string PsmFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PsmFilterName");
		public static string RfCommChannelFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RfCommChannelFilterName");
		public static string AutoLoginFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AutoLoginFilterName");
		public static string LastConnectionFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastConnectionFilterName");
		public static string IsPersonalHotspotFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsPersonalHotspotFilterName");
		public static string IsDisabledFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsDisabledFilterName");
		public static string IsTemporarilyDisabledFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsTemporarilyDisabledFilterName");
		public static string InstalledApplicationVersionFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InstalledApplicationVersionFilterName");

		/// <summary>
		/// Reading this property performs no network check; it only returns the stored message
		/// text.
		/// </summary>
		public static string LicenseServerIsNotReachable => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LicenseServerIsNotReachable");

		/// <summary>
		/// These status lines are plain text lookups and report no progress. Any progress value
		/// displayed next to them has to come from the caller.
		/// </summary>
		public static string SearchingMultiUserOnlineGameApplications => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingMultiUserOnlineGameApplications");
		public static string SearchingSocialNetworkApplications => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingSocialNetworkApplications");

		public static string ReplugDeviceTitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReplugDeviceTitle");
		public static string ReplugDeviceSubtitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReplugDeviceSubtitle");
		/// <summary>
		/// The returned string is not formatted here, so any device name meant to appear in the
		/// message must be substituted by the caller after the read.
		/// </summary>
		public static string EnterVerificationCodeFor0Device => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterVerificationCodeFor0Device");
		public static string TwoFactorAuthentication => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TwoFactorAuthentication");

		/// <summary>
		/// Like the other getters, this returns unformatted resource text, and no decryption work
		/// is triggered by reading it.
		/// </summary>
		public static string DecryptingDatasource0 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DecryptingDatasource0");

		/// <summary>
		/// The in-process and finished wordings are separate keys, so a caller switches the message
		/// by reading a different property rather than passing a state.
		/// </summary>
		public static string InProcessOfSettingPassword => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InProcessOfSettingPassword");
		public static string FinishedProcessOfSettingPassword => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FinishedProcessOfSettingPassword");

		/// <summary>
		/// These path messages are labels only. No path is checked, measured or normalized in this
		/// class.
		/// </summary>
		public static string PathDoesNotExist => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PathDoesNotExist");
		public static string TooLongPath => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TooLongPath");

		public static string CaseDirectoryPathIsTooLong => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CaseDirectoryPathIsTooLong");
		public static string EmptyPath => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EmptyPath");

		/// <summary>
		/// PublicKey, PrivateKey and CryptedKey return only localized label text from the resource
		/// lookup, never any key material.
		/// </summary>
		public static string BlockchainWallet => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BlockchainWallet");
		public static string BlockchainWallets => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BlockchainWallets");
		public static string PublicKey => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PublicKey");
		public static string PrivateKey => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PrivateKey");
		public static string CryptedKey => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CryptedKey");

		/// <summary>
		/// Each Utc and Local pair is two separate keys, and no time conversion happens here. The
		/// pairing expresses only which label a caller shows next to a value it has already
		/// converted.
		/// </summary>
		public static string ArrivalTimeUtc => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ArrivalTimeUtc");
		public static string ArrivalTimeLocal => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ArrivalTimeLocal");
		public static string CarColor => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CarColor");
		public static string CarDriverLicense => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CarDriverLicense");
		public static string CarDriverPhone => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CarDriverPhone");
		public static string CarDriverPicture => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CarDriverPicture");
		public static string CarModel => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CarModel");
		public static string CarNumber => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CarNumber");
		/// <summary>
		/// Address and geolocation labels are separate keys for both departure and destination,
		/// giving four independent lookups in total for the two endpoints.
		/// </summary>
		public static string DepartureAddress => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DepartureAddress");
		public static string DepartureGeolocation => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DepartureGeolocation");
		public static string DepartureTimeUtc => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DepartureTimeUtc");
		public static string DepartureTimeLocal => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DepartureTimeLocal");
		public static string DestinationAddress => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DestinationAddress");
		public static string DestinationGeolocation => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DestinationGeolocation");
		public static string TaxiRides => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TaxiRides");

		/// <summary>
		/// AnalyzingCryptoCurrency0 comes back unformatted. Whatever currency name the message
		/// should show has to be inserted by the caller.
		/// </summary>
		public static string CryptoCurrencies => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CryptoCurrencies");
		public static string AnalyzingCryptoCurrency0 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingCryptoCurrency0");
		public static string BlockchainPayments => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BlockchainPayments");
		public static string Provider => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Provider");
		/// <summary>
		/// The payment description keys each resolve on their own, so a missing resource for one
		/// does not affect the lookup of the others.
		/// </summary>
		public static string OperationIdDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationIdDescription");
		public static string BlockDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BlockDescription");
		public static string AmountDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AmountDescription");
		public static string ProviderDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProviderDescription");
		public static string PaymentFromDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PaymentFromDescription");
		public static string PaymentToDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PaymentToDescription");
		public static string PaymentTimeUtcDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PaymentTimeUtcDescription");
		public static string PaymentTimeLocalDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PaymentTimeLocalDescription");

		/// <summary>
		/// These three status labels carry no state. Reading them neither starts nor reports a
		/// search or indexing step.
		/// </summary>
		public static string GeoSearch => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GeoSearch");
		public static string CreatingIndex => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingIndex");
		public static string ProcessingFiles => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProcessingFiles");

		public static string Connections => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Connections");

		/// <summary>
		/// The postal-code format entries are only display text for each format. Matching or
		/// validating a postal code happens nowhere in this class.
		/// </summary>
		public static string UrlScheme => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UrlScheme");
		public static string PostalCodeFormat => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PostalCodeFormat");
		public static string UsaOrGermanPostalCodeFormat => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UsaOrGermanPostalCodeFormat");
		public static string CanadaPostalCodeFormat => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CanadaPostalCodeFormat");
		public static string UnitedKingdomPostalCodeFormat => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UnitedKingdomPostalCodeFormat");
		public static string DutchPostalCodeFormat => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DutchPostalCodeFormat");
		public static string RussiaPostalCodeFormat => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RussiaPostalCodeFormat");

		/// <summary>
		/// The tooltip text is fetched on each read like every other term, so a bound tooltip shows
		/// the current resource value whenever it re-reads the property.
		/// </summary>
		public static string WriteAheadLogTableMarkToolTip => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WriteAheadLogTableMarkToolTip");
		public static string EmptyUrlScheme => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EmptyUrlScheme");

		/// <summary>
		/// This is a label only; the getter hides nothing.
		/// </summary>
		public static string HideNode => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HideNode");

		public static string EmlMails => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EmlMails");
		public static string MsgMails => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MsgMails");

		/// <summary>
		/// The Parent...Property labels share one naming scheme but are eight independent keys.
		/// Adding another parent kind means adding both a property and a matching resource entry.
		/// </summary>
		public static string ParentItemProperty => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ParentItemProperty");
		public static string ParentCalendarEventProperty => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ParentCalendarEventProperty");
		public static string ParentChatProperty => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ParentChatProperty");
		public static string ParentContactProperty => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ParentContactProperty");
		public static string ParentMailProperty => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ParentMailProperty");
		public static string ParentNoteProperty => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ParentNoteProperty");
		public static string ParentPictureProperty => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ParentPictureProperty");
		public static string ParentUrlProperty => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ParentUrlProperty");

		/// <summary>
		/// Items and Item are again a plural/singular pair that is chosen by which property is
		/// read.
		/// </summary>
		public static string BrowserTypeFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BrowserTypeFilterName");
		public static string Items => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Items");
		public static string Item => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Item");

		public static string UnknownDeviceModel => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UnknownDeviceModel");

		public static string Video => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Video");
		public static string FileLink => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileLink");

		/// <summary>
		/// These are simple noun labels resolved through the same helper call and with the same
		/// prefix rule as everything above.
		/// </summary>
		public static string CalendarEvent => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CalendarEvent");
		public static string Note => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Note");

		public static string ArtifactFileModeAvatar => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ArtifactFileModeAvatar");
		public static string LastAccessedTimeLocal => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastAccessedTimeLocal");

		/// <summary>
		/// Only the pickup and dropoff descriptions carry Utc in their names. The order-time
		/// description has a key of its own, and no time zone handling occurs here.
		/// </summary>
		public static string OrderTimeDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OrderTimeDescription");
		public static string PickupTimeUtcDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PickupTimeUtcDescription");
		public static string DropoffTimeUtcDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DropoffTimeUtcDescription");

		public static string ArtifactFileModeDecrypted => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ArtifactFileModeDecrypted");
		public static string Metadata => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Metadata");

		/// <summary>
		/// Both getters return label text only. No password is read, stored or compared by this
		/// class, and any value in the first message is filled in by the caller.
		/// </summary>
		public static string EnterSignalPassword0 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterSignalPassword0");
		public static string SetSignalPassword => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SetSignalPassword");

		/// <summary>
		/// These three messages check no disk space themselves. Whoever detects the condition reads
		/// them and decides which one to show.
		/// </summary>
		public static string LowDiskSpaceForTheCaseDetected => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LowDiskSpaceForTheCaseDetected");
		public static string DriveSpaceTooLow => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DriveSpaceTooLow");
		public static string LowSpaceCleanupOrSelectAnotherFolder => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LowSpaceCleanupOrSelectAnotherFolder");

		/// <summary>
		/// The recent-item labels and the network and dock labels in this block are independent
		/// lookups. The order in which they are declared has no effect on lookup.
		/// </summary>
		public static string RecentApplications => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecentApplications");
		public static string RecentFiles => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecentFiles");
		public static string RecentDocuments => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecentDocuments");
		public static string RecentHosts => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecentHosts");
		public static string DockPanel => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DockPanel");
		public static string ApplicationPath => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ApplicationPath");
		public static string ApplicationId => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ApplicationId");
		public static string NetworkConfiguration => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NetworkConfiguration");
		public static string Online => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Online");
		public static string Offline => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Offline");

		/// <summary>
		/// The user and common preference labels are two separate keys, so they can be worded
		/// differently per language without any code change.
		/// </summary>
		public static string UserGlobalPreferences => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UserGlobalPreferences");
		public static string CommonGlobalPreferences => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CommonGlobalPreferences");

		public static string Language => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Language");

		/// <summary>
		/// These network field labels only name fields. The values they label are supplied and
		/// formatted elsewhere by whoever shows them.
		/// </summary>
		public static string ProviderId => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProviderId");
		public static string NetworkServiceId => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NetworkServiceId");
		public static string ServiceType => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ServiceType");
		public static string InterfaceType => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InterfaceType");
		public static string IsFtpPassive => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsFtpPassive");

		public static string ConfigurationMethod => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConfigurationMethod");
		public static string Router => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Router");
		public static string PrefixLength => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PrefixLength");

		/// <summary>
		/// The message is returned with its wording intact and no error value inserted. The caller
		/// must add the error details to the text it reads.
		/// </summary>
		public static string Error0OccurredWhileOpeningCasePleaseContactSupportService => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Error0OccurredWhileOpeningCasePleaseContactSupportService");

		public static string Shortcut => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Shortcut");
		public static string DisplayName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DisplayName");
		public static string LastUsedTimeUtc => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastUsedTimeUtc");
		public static string LastUsedTimeLocal => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastUsedTimeLocal");

		/// <summary>
		/// Each not-installed title and description is fetched separately. A caller showing both
		/// makes two helper calls.
		/// </summary>
		public static string NotInstalledLanguage => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotInstalledLanguage");
		public static string NotInstalledLanguageDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotInstalledLanguageDescription");

		public static string NotInstalledMsg => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotInstalledMsg");
		public static string NotInstalledEdlProgrammer => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotInstalledEdlProgrammer");
		public static string NotInstalledEdlProgrammerDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotInstalledEdlProgrammerDescription");

		/// <summary>
		/// The title and description for this notice are again separate keys, resolved the same way
		/// as every other property.
		/// </summary>
		public static string ObsoleteProgrammersFileDescription => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ObsoleteProgrammersFileDescription");
		public static string ObsoleteProgrammersTitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ObsoleteProgrammersTitle");

		public static string RecentFolders => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecentFolders");
		public static string Domain => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Domain");

		public static string UserGeolocation => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UserGeolocation");

		/// <summary>
		/// EmptyAttachment and EmptyAttachmentWarning are labels only. Reading them does not
		/// inspect any attachment.
		/// </summary>
		public static string EmptyAttachment => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EmptyAttachment");
		public static string EmptyAttachmentWarning => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EmptyAttachmentWarning");

		public static string LogFiles => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LogFiles");

		/// <summary>
		/// None of the version messages in this block compare versions; they only return text. Any
		/// expected or current version the wording refers to must be substituted by the caller.
		/// </summary>
		public static string DatabaseVersionMismatchErrorExpected0Current1 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DatabaseVersionMismatchErrorExpected0Current1");
		public static string CaseCreatedWithOlderVersionOfProduct0 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CaseCreatedWithOlderVersionOfProduct0");
		public static string PleaseUseVersion0ToOpenCase => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PleaseUseVersion0ToOpenCase");
		public static string AlternativelyYouCanAnalyzeTheSameData => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AlternativelyYouCanAnalyzeTheSameData");

		/// <summary>
		/// Both strings are returned unformatted, and the caller fills in any product name or
		/// version it wants to show.
		/// </summary>
		public static string CaseIsNewerThanCurrentVersion0 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CaseIsNewerThanCurrentVersion0");
		public static string PleaseUpdate0ToVersion1 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PleaseUpdate0ToVersion1");

		public static string SystemConfiguration => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SystemConfiguration");

		/// <summary>
		/// NoSorting and UserSorting are the final pair of labels. They do not sort anything, and
		/// each read again goes through the helper with its own prefixed key.
		/// </summary>
		public static string NoSorting => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoSorting");
		public static string UserSorting => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UserSorting");
	}
}

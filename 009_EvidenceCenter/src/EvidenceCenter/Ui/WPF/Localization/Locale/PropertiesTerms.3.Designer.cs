namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    
    
    public static partial class PropertiesTerms {
        public static string ShowOnlyBookmarkedArtifacts {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowOnlyBookmarkedArtifacts");
            }
        }
        
        public static string IsBookmarkedFilterName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsBookmarkedFilterName");
            }
        }

        public static string DuplicateFilesTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DuplicateFilesTitle");
            }
        }
        
        public static string LicenseInformation {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LicenseInformation");
            }
        }
        
        public static string LicenseActivation {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LicenseActivation");
            }
        }
        
        public static string YourTrialIsNotYetActivatedPleaseActivateToFinishRegistration {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_YourTrialIsNotYetActivatedPleaseActivateToFinishRegistration");
            }
        }
        
        public static string YourLicenseIsNotYetActivatedPleaseActivateFinishProductRegistration {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_YourLicenseIsNotYetActivatedPleaseActivateFinishProductRegistration");
            }
        }
        
        public static string PleaseDownloadNewLicenseFromPersonalCabinet {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PleaseDownloadNewLicenseFromPersonalCabinet");
            }
        }
        
        public static string SelectFromserverFile {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectFromserverFile");
            }
        }
        
        public static string FromserverActivationFileExtensionHint {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FromserverActivationFileExtensionHint");
            }
        }
        
        public static string CommonFiles {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CommonFiles");
            }
        }

        public static string CommonFilesList {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CommonFilesList");
            }
        }

        public static string ReadingCommonFiles {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingCommonFiles");
            }
        }

        public static string SearchingCommonFiles {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingCommonFiles");
            }
        }

        public static string Audios {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Audios");
            }
        }

        public static string AudiosList {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AudiosList");
            }
        }

        public static string ReadingAudios {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingAudios");
            }
        }

        public static string SearchingAudios {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingAudios");
            }
        }

        public static string WaitingForTheUserInput {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WaitingForTheUserInput");
            }
        }
        
        public static string GoogleTimelineConsentScreen {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleTimelineConsentScreen");
            }
        }
        
        public static string LocationHistory {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LocationHistory");
            }
        }
        
        public static string HasAttachments {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HasAttachments");
            }
        }
        
        public static string NoAttachments {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoAttachments");
            }
        }
        
        public static string CloudCapabilityKeynote {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudCapabilityKeynote");
            }
        }
        
        public static string CloudCapabilityPhotos {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudCapabilityPhotos");
            }
        }
        
        public static string CloudCapabilityReminders {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudCapabilityReminders");
            }
        }
        
        public static string PassportObtainingRegion {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PassportObtainingRegion");
            }
        }
        
        public static string WindowsTimelineActivityCaches {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineActivityCaches");
            }
        }
        
        public static string WindowsTimelineActivityId {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineActivityId");
            }
        }
        
        public static string WindowsTimelineAppActivityId {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineAppActivityId");
            }
        }
        
        public static string WindowsTimelineCreateInCloudUtc {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineCreateInCloudUtc");
            }
        }
        
        public static string WindowsTimelineCreateInCloudLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineCreateInCloudLocal");
            }
        }
        
        public static string WindowsTimelineLastModifiedOnClientUtc {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineLastModifiedOnClientUtc");
            }
        }
        
        public static string WindowsTimelineLastModifiedOnClientLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineLastModifiedOnClientLocal");
            }
        }
        
        public static string WindowsTimelinePackageExpirationTimeUtc {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelinePackageExpirationTimeUtc");
            }
        }
        
        public static string WindowsTimelinePackageExpirationTimeLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelinePackageExpirationTimeLocal");
            }
        }
        
        public static string WindowsTimelinePackageHash {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelinePackageHash");
            }
        }
        
        public static string WindowsTimelinePackageName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelinePackageName");
            }
        }
        
        public static string WindowsTimelinePlatformDeviceId {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelinePlatformDeviceId");
            }
        }
        
        public static string WindowsTimeline {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimeline");
            }
        }
        
        public static string Content {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Content");
            }
        }
        
        public static string WindowsTimelineActiveDuration {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineActiveDuration");
            }
        }
        
        public static string CloudCapabilityActivities {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudCapabilityActivities");
            }
        }
        
        public static string Unknown {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Unknown");
            }
        }
        
        public static string WindowsTimelineActivationUri {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineActivationUri");
            }
        }
        
        public static string WindowsTimelineAppDisplayName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineAppDisplayName");
            }
        }
        
        public static string WindowsTimelineApplications {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineApplications");
            }
        }
        
        public static string WindowsTimelineBackgroundColor {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineBackgroundColor");
            }
        }
        
        public static string WindowsTimelinePlatforms {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelinePlatforms");
            }
        }
        
        public static string WindowsTimelineReportingApp {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineReportingApp");
            }
        }
        
        public static string WindowsTimelineShellContentDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineShellContentDescription");
            }
        }
        
        public static string WindowsTimelineUserTimezone {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineUserTimezone");
            }
        }
        
        public static string WindowsTimelineDisplayText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineDisplayText");
            }
        }
        
        public static string NoteActor {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoteActor");
            }
        }
        
        public static string NoteActorDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoteActorDescription");
            }
        }
        
        public static string NoteCollaborators {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoteCollaborators");
            }
        }
        
        public static string NoteCollaboratorsDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoteCollaboratorsDescription");
            }
        }
        
        public static string NoteType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoteType");
            }
        }
        
        public static string GoogleActivity {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleActivity");
            }
        }
        
        public static string GoogleComment {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleComment");
            }
        }
        
        public static string NoteTodoList {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoteTodoList");
            }
        }
        
        public static string Frostwire {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Frostwire");
            }
        }
        
        public static string CustomCarverResults {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CustomCarverResults");
            }
        }
        
        public static string WindowsTimelineCreateInCloudUtcDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineCreateInCloudUtcDescription");
            }
        }
        
        public static string WindowsTimelineEndTimeUtcDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineEndTimeUtcDescription");
            }
        }
        
        public static string WindowsTimelinePackageExpirationTimeUtcDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelinePackageExpirationTimeUtcDescription");
            }
        }
        
        public static string WindowsTimelineStartTimeUtcDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineStartTimeUtcDescription");
            }
        }
        
        public static string WindowsTimelineUserTimezoneDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WindowsTimelineUserTimezoneDescription");
            }
        }
        
        public static string P2PArtifact {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_P2PArtifact");
            }
        }
        
        public static string AndroidAppWebData {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AndroidAppWebData");
            }
        }
        
        public static string DetectPornByNeuralNetwork {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DetectPornByNeuralNetwork");
            }
        }
        
        public static string ImportingCloudContacts {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImportingCloudContacts");
            }
        }
        
        public static string ImportingCloudBrowserData {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImportingCloudBrowserData");
            }
        }
        
        public static string ImportingCloudCalendarEvents {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImportingCloudCalendarEvents");
            }
        }
        
        public static string ImportingCloudCalls {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImportingCloudCalls");
            }
        }
        
        public static string ImportingCloudFiles {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImportingCloudFiles");
            }
        }
        
        public static string ImportingCloudGeolocationData {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImportingCloudGeolocationData");
            }
        }
        
        public static string ImportingCloudMails {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImportingCloudMails");
            }
        }
        
        public static string ImportingCloudNotes {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImportingCloudNotes");
            }
        }
        
        public static string ImportingCloudMessages {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImportingCloudMessages");
            }
        }
        
        public static string DeduplicatingByPhotoDna {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeduplicatingByPhotoDna");
            }
        }
        
        public static string EnterVerificationCodeFor0Mail {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterVerificationCodeFor0Mail");
            }
        }
        
        public static string EnterVerificationEmailWith0Pattern {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterVerificationEmailWith0Pattern");
            }
        }
        
        public static string EnterLastFourPhoneDigitsIncluding0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterLastFourPhoneDigitsIncluding0");
            }
        }
        
        public static string VerificationEmailMustMatchTheFollowingPattern0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VerificationEmailMustMatchTheFollowingPattern0");
            }
        }
        
        public static string NumberDoesNotMatchThePhoneAssociatedWith0Account {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NumberDoesNotMatchThePhoneAssociatedWith0Account");
            }
        }
        
        public static string VerificationCodeSentTo0EmailIsIncorrect {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VerificationCodeSentTo0EmailIsIncorrect");
            }
        }
        
        public static string VerificationCodeSentToPhoneWith0DigitsIsIncorrect {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VerificationCodeSentToPhoneWith0DigitsIsIncorrect");
            }
        }
        
        public static string VerificationError {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VerificationError");
            }
        }
        
        public static string AccountProtection {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AccountProtection");
            }
        }
        
        public static string EnterVerificationCodeFor0PhoneNumber {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterVerificationCodeFor0PhoneNumber");
            }
        }
        
        public static string EnterVerificationCodeForPhoneNumberWithLastDigits0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterVerificationCodeForPhoneNumberWithLastDigits0");
            }
        }
        
        public static string PleaseCheckAndEnterVerificationCodeForPhoneNumberWithLastDigits0Again {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PleaseCheckAndEnterVerificationCodeForPhoneNumberWithLastDigits0Again");
            }
        }
        
        public static string If0MatchesTheEmailOnYourAccountYouWillReceiveCodeEnterIt {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_If0MatchesTheEmailOnYourAccountYouWillReceiveCodeEnterIt");
            }
        }
        
        public static string BluetoothDevices {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BluetoothDevices");
            }
        }
        
        public static string AccountType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AccountType");
            }
        }
        
        public static string AccountDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AccountDescription");
            }
        }
        
        public static string BundleID {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BundleID");
            }
        }
        
        public static string BatteryPercentage {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BatteryPercentage");
            }
        }
        
        public static string BluetoothAddress {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BluetoothAddress");
            }
        }
        
        public static string IsFullyCharged {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsFullyCharged");
            }
        }
        
        public static string IsLocked {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsLocked");
            }
        }
        
        public static string IsPluggedIn {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsPluggedIn");
            }
        }
        
        public static string UuidDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UuidDescription");
            }
        }
        
        public static string BluetoothDeviceNameDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BluetoothDeviceNameDescription");
            }
        }
        
        public static string BluetoothMacAddressDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BluetoothMacAddressDescription");
            }
        }
        
        public static string ResolvedMacAddress {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ResolvedMacAddress");
            }
        }
        
        public static string ResolvedMacAddressDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ResolvedMacAddressDescription");
            }
        }
        
        public static string LastSeen {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastSeen");
            }
        }
        
        public static string LastSeenDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastSeenDescription");
            }
        }
        
        public static string BluetoothLastConnectedTimeDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BluetoothLastConnectedTimeDescription");
            }
        }
        
        public static string BluetoothConfiguration {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BluetoothConfiguration");
            }
        }
        
        public static string ImportingCloudData {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImportingCloudData");
            }
        }
        
        public static string ImportingMobileData {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImportingMobileData");
            }
        }
        
        public static string SelectCarverSignatureFilesToImport {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectCarverSignatureFilesToImport");
            }
        }

        public static string CustomCarverSignaturesFileFilter {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CustomCarverSignaturesFileFilter");
            }
        }

        public static string VendorId {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VendorId");
            }
        }

        public static string ProductId {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProductId");
            }
        }

        public static string VersionId {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VersionId");
            }
        }

        public static string VendorIdDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VendorIdDescription");
            }
        }

        public static string ProductIdDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProductIdDescription");
            }
        }

        public static string VersionIdDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VersionIdDescription");
            }
        }

        public static string SignatureHeader {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SignatureHeader");
            }
        }

        public static string SignatureFooter {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SignatureFooter");
            }
        }

        public static string Extension {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Extension");
            }
        }

        public static string SignatureArtifactType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SignatureArtifactType");
            }
        }

        public static string CarvedFileTypeDocument {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CarvedFileType_Document");
            }
        }

        public static string CarvedFileTypeEncryptedFile {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CarvedFileType_EncryptedFile");
            }
        }

        public static string CarvedFileTypeAudio {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CarvedFileType_Audio");
            }
        }

        public static string BrowserDataDecryptionOptions0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BrowserDataDecryptionOptions0");
            }
        }

        public static string SpecifyOptionsForBrowserLocationXY {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SpecifyOptionsForBrowserLocationXY");
            }
        }

        public static string SaveAsEml {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SaveAsEml");
            }
        }
        
        public static string PornographyANN {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PornographyANN");
            }
        }
        
        public static string CreateOdinRamImageFor0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateOdinRamImageFor0");
            }
        }
        
        public static string CreatingOdinRamImageFor0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingOdinRamImageFor0");
            }
        }
        
        public static string KeyDictionaryCreation {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_KeyDictionaryCreation");
            }
        }
        
        public static string ProcessingKeywords {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProcessingKeywords");
            }
        }
        
        public static string ShowCheckedItemsOnOpenStreetMaps {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowCheckedItemsOnOpenStreetMaps");
            }
        }

        public static string DetectGunByNeuralNetwork {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DetectGunByNeuralNetwork");
            }
        }
        
        public static string GunANN {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GunANN");
            }
        }
        
        public static string GunDetectorOperationName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GunDetectorOperationName");
            }
        }
        
        public static string HeartRate {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HeartRate");
            }
        }
        
        public static string MeasureTime {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MeasureTime");
            }
        }
        
        public static string MeasureTimeLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MeasureTimeLocal");
            }
        }
        
        public static string Pulse {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Pulse");
            }
        }
        
        public static string RestingHeartRate {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RestingHeartRate");
            }
        }
        
        public static string Sleep {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Sleep");
            }
        }
        
        public static string Track {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Track");
            }
        }
        
        public static string FinalGeolocation {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FinalGeolocation");
            }
        }
        
        public static string StartingGeolocation {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StartingGeolocation");
            }
        }
        
        public static string FinalAddress {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FinalAddress");
            }
        }
        
        public static string StartingAddress {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StartingAddress");
            }
        }
        
        public static string FrequentLocations {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FrequentLocations");
            }
        }
        
        public static string EMail2 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EMail2");
            }
        }
        
        public static string JobTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_JobTitle");
            }
        }
        
        public static string Organization {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Organization");
            }
        }
        
        public static string Tracks {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Tracks");
            }
        }
        
        public static string SleepInfo {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SleepInfo");
            }
        }
        
        public static string PulseInfo {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PulseInfo");
            }
        }

        public static string TrackFrom {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TrackFrom");
            }
        }
        
        public static string TrackTo {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TrackTo");
            }
        }
        
        public static string SearchingInstalledApplications {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingInstalledApplications");
            }
        }
        
        public static string InstalledAppsIos {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InstalledAppsIos");
            }
        }
        
        public static string Distance {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Distance");
            }
        }
        
        public static string AverageHeartRate {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AverageHeartRate");
            }
        }
        
        public static string Steps {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Steps");
            }
        }
        
        public static string Faces {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Faces");
            }
        }
        
        public static string EmptyPathToOpenedFile {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EmptyPathToOpenedFile");
            }
        }
        
        public static string Guns {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Guns");
            }
        }
        
        public static string CreateAdbBackupFor0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateAdbBackupFor0");
            }
        }
        
        public static string CreatingAdbBackupFor0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingAdbBackupFor0");
            }
        }
        
        public static string CreateAgentBackupFor0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateAgentBackupFor0");
            }
        }
        
        public static string CreatingAgentBackupFor0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingAgentBackupFor0");
            }
        }
        
        public static string CreateMobilePartitionImagesFor0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateMobilePartitionImagesFor0");
            }
        }
        
        public static string CreatingMobilePartitionImagesFor0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingMobilePartitionImagesFor0");
            }
        }
        
        public static string AndroidAllowUSBDebuggingTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AndroidAllowUSBDebuggingTitle");
            }
        }
        
        public static string AndroidAllowUSBDebuggingInstruction {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AndroidAllowUSBDebuggingInstruction");
            }
        }
        
        public static string AndroidRootStatusUpdateTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AndroidRootStatusUpdateTitle");
            }
        }
        
        public static string AndroidRootStatusUpdateSubtitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AndroidRootStatusUpdateSubtitle");
            }
        }
        
        public static string AndroidRootStatusUpdateInstruction {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AndroidRootStatusUpdateInstruction");
            }
        }
        
        public static string AndroidRootStatusUpdateHtmlInstruction {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AndroidRootStatusUpdateHtmlInstruction");
            }
        }
        
        public static string DetectedAlerts {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DetectedAlerts");
            }
        }
        
        public static string SourceComputer {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SourceComputer");
            }
        }
        
        public static string TargetComputer {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TargetComputer");
            }
        }
    }
}

/*
 * Exposes a fixed set of user-interface strings as read-only static properties. Each getter
 * forwards one hard-coded resource key to LocalizationHelper.GetLocalizedStringResource and
 * returns the result unchanged. No state is held: every read of a property does a fresh lookup,
 * and nothing is cached or formatted here, so callers get whatever the helper returns at that
 * moment. Most keys are the property name with "Properties_Terms_" in front, but each getter
 * writes out its key by hand, so a property name and its key can drift apart. Properties can be
 * read in any order.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    using System;
    

    public static partial class PropertiesTerms {
        /// <summary>
        /// The key matches the property name character for character after the prefix, including
        /// capitalization. The key is a separate literal, so renaming this property does not change
        /// the key it looks up, and editing the literal changes which resource entry is read.
        /// </summary>
        public static string WALMHash {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WALMHash"); }
        }

        /// <summary>
        /// The mixed casing ("WANTHAsh") appears identically in both the property name and the key.
        /// Whether a lookup with different casing would still succeed depends on
        /// LocalizationHelper, so keep the literal exactly as written.
        /// </summary>
        public static string WANTHAsh {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WANTHAsh"); }
        }

        public static string UserName {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UserName"); }
        }

        public static string SystemEventLog {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SystemEventLog"); }
        }

        /// <summary>
        /// This is a getter, not a stored field. Each access calls LocalizationHelper again, so
        /// reading it repeatedly, for example once per item in a loop, repeats the lookup every
        /// time.
        /// </summary>
        public static string ReadingSystemEventLogItems {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingSystemEventLogItems"); }
        }

        public static string ReportGenerationTime {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReportGenerationTime"); }
        }

        public static string ComputerName {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ComputerName"); }
        }

        public static string SystemLogEventCategory {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SystemLogEventCategory"); }
        }

        public static string SystemLogEventQualifiers {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SystemLogEventQualifiers"); }
        }

        public static string SourceName {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SourceName"); }
        }

        public static string SecurityId {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SecurityId"); }
        }

        /// <summary>
        /// The LD-prefixed terms use their own keys, separate from SystemLogEventCategory and
        /// SystemLogEventQualifiers above. Each set has its own resource entries, and both sets
        /// must exist.
        /// </summary>
        public static string LDSystemLogEventCategory {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LDSystemLogEventCategory"); }
        }

        public static string LDSystemLogEventQualifiers {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LDSystemLogEventQualifiers"); }
        }

        public static string LDSystemLogEventId {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LDSystemLogEventId"); }
        }

        public static string LDSystemLogEventType {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LDSystemLogEventType"); }
        }

        public static string UserSid {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UserSid"); }
        }

        public static string LDSystemLogWrittenTimeUtc {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LDSystemLogWrittenTimeUtc"); }
        }

        /// <summary>
        /// The Utc and Local start and end terms only supply label text. No time-zone conversion
        /// happens in this class.
        /// </summary>
        public static string EndTimeUtc {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EndTimeUtc"); }
        }

        public static string EndTimeLocal {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EndTimeLocal"); }
        }

        public static string StartTimeUtc {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StartTimeUtc"); }
        }

        public static string StartTimeLocal {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StartTimeLocal"); }
        }

        public static string TargetPath {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TargetPath"); }
        }

        public static string DownloadedFiles {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DownloadedFiles"); }
        }

        public static string DownloadedFileList {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DownloadedFileList"); }
        }

        public static string LDSystemLogDescription {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LDSystemLogDescription"); }
        }

        /// <summary>
        /// The trailing 0 is part of both the property name and the key. The getter does no
        /// formatting, so the text is returned exactly as stored, and any further processing
        /// happens at the call site.
        /// </summary>
        public static string DeletingDataSource0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeletingDataSource0"); }
        }

        /// <summary>
        /// These messages are only looked up here. The conditions they describe are not checked by
        /// this class: a report author being given, at least one column being selected, and items
        /// per file being greater than zero.
        /// </summary>
        public static string PleaseSpecifyReportAuthor {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PleaseSpecifyReportAuthor"); }
        }

        public static string NoReportColumns {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoReportColumns"); }
        }

        public static string PleaseSelectAtLeastOneColumn {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PleaseSelectAtLeastOneColumn"); }
        }

        public static string NumberOfItemsPerFileShouldBeGreaterThanZero {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NumberOfItemsPerFileShouldBeGreaterThanZero"); }
        }

        public static string Category {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Category"); }
        }

        public static string ExternalFromIp {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExternalFromIp"); }
        }

        public static string ExternalToIp {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExternalToIp"); }
        }

        public static string InternalFromIp {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InternalFromIp"); }
        }

        public static string InternalToIp {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InternalToIp"); }
        }

        public static string Keywords {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Keywords"); }
        }

        public static string KeywordsDescription {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_KeywordsDescription"); }
        }

        public static string LastAuthor {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastAuthor"); }
        }

        public static string PageCount {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PageCount"); }
        }

        public static string Producer {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Producer"); }
        }

        public static string WordCount {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WordCount"); }
        }

        public static string Generator {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Generator"); }
        }

        public static string SourceModified {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SourceModified"); }
        }

        public static string CloudFilesList {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudFilesList"); }
        }

        public static string ReadingCloudFiles {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingCloudFiles"); }
        }

        public static string ConnectMediaLogEvent {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConnectMediaLogEvent"); }
        }

        public static string InstallUninstallLogEvent {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InstallUninstallLogEvent"); }
        }

        public static string LogonLogoutLogEvent {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LogonLogoutLogEvent"); }
        }

        public static string RemoteAccessLogEvent {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RemoteAccessLogEvent"); }
        }

        public static string StartupShutdownLogEvent {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StartupShutdownLogEvent"); }
        }

        public static string SystemTimeChangeLogEvent {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SystemTimeChangeLogEvent"); }
        }

        /// <summary>
        /// Like every other term, this is returned as-is. This class never substitutes it for a
        /// missing value; callers decide when to show it.
        /// </summary>
        public static string NotAvailable {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotAvailable"); }
        }

        public static string ColumnHeaderTimePosition {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderTimePosition"); }
        }

        public static string MailAttachments {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MailAttachments"); }
        }

        public static string Partition {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Partition"); }
        }

        public static string PartitionPropertiesTitle {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PartitionPropertiesTitle"); }
        }

        public static string Volume {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Volume"); }
        }

        public static string PleaseSpecifyExistingFileAsLogo {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PleaseSpecifyExistingFileAsLogo"); }
        }

        public static string SpecifyCorrectPath {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SpecifyCorrectPath"); }
        }

        public static string PleaseSpecifyCorrectTargetPath {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PleaseSpecifyCorrectTargetPath"); }
        }

        public static string TimeZone {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimeZone"); }
        }

        public static string SearchingBrowsers {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingBrowsers"); }
        }

        public static string SearchingCloudFiles {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingCloudFiles"); }
        }

        public static string SearchingDocuments {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingDocuments"); }
        }

        public static string SearchingEmails {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingEmails"); }
        }

        public static string SearchingEncryptedFilesAndVolumes {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingEncryptedFilesAndVolumes"); }
        }

        public static string SearchingChats {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingChats"); }
        }

        public static string SearchingNetworkTrafficFiles {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingNetworkTrafficFiles"); }
        }

        public static string SearchingPictures {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingPictures"); }
        }

        public static string SearchingSystemFiles {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingSystemFiles"); }
        }

        public static string SearchingThumbnails {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingThumbnails"); }
        }

        public static string SearchingVideos {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingVideos"); }
        }

        /// <summary>
        /// These properties work the same way as DeletingDataSource0. Each of the ...0 terms from
        /// here through CarvingDataSource0 is a plain lookup with no formatting applied.
        /// </summary>
        public static string AnalyzingBrowserProfile0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingBrowserProfile0"); }
        }

        public static string AnalyzingCloudFileProfile0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingCloudFileProfile0"); }
        }

        public static string AnalyzingEmailProfile0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingEmailProfile0"); }
        }

        public static string AnalyzingChatProfile0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingChatProfile0"); }
        }

        public static string AnalyzingNetworkTrafficFile0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingNetworkTrafficFile0"); }
        }

        public static string AnalyzingRegistryFile0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingRegistryFile0"); }
        }

        public static string AnalyzingSystemEventLog0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingSystemEventLog0"); }
        }

        public static string AnalyzingSystemFile0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingSystemFile0"); }
        }

        public static string CarvingDataSource0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CarvingDataSource0"); }
        }

        
        /// <summary>
        /// "Datasource" is spelled with a lower-case s here and in the picture and video terms
        /// below, unlike "DataSource" elsewhere. The key repeats the property's spelling, so change
        /// both together if either is renamed.
        /// </summary>
        public static string AnalyzingAudioDatasource0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingAudioDatasource0"); }
        }

        public static string AnalyzingDocument0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingDocument0"); }
        }

        public static string AnalyzingPictureDatasource0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingPictureDatasource0"); }
        }

        public static string AnalyzingVideoDatasource0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingVideoDatasource0"); }
        }

        /// <summary>
        /// Each sort option has its own key. This class only provides the option text and plays no
        /// part in how items are actually ordered.
        /// </summary>
        public static string SortFileNameAz {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SortFileNameAz"); }
        }

        public static string SortFileNameZa {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SortFileNameZa"); }
        }

        public static string SortFileSizeLargestFirst {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SortFileSizeLargestFirst"); }
        }

        public static string SortFileSizeSmallestFirst {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SortFileSizeSmallestFirst"); }
        }

        public static string SortNone {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SortNone"); }
        }

        public static string InitializingDataSource0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InitializingDataSource0"); }
        }

        public static string SearchingForKeywordsFromFile0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingForKeywordsFromFile0"); }
        }

        public static string SearchingForRegularExpression0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingForRegularExpression0"); }
        }

        public static string SearchingForWord0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingForWord0"); }
        }

        public static string PlistViewer {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PlistViewer"); }
        }

        public static string Root {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Root"); }
        }

        public static string AnalyzingEncryptedDocumentsDataSource0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingEncryptedDocumentsDataSource0"); }
        }

        public static string SortFileModificationTimeEarliestFirst {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SortFileModificationTimeEarliestFirst"); }
        }

        public static string SortFileModificationTimeLatestFirst {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SortFileModificationTimeLatestFirst"); }
        }

        public static string Error {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Error"); }
        }

        public static string DDDeviceType {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DDDeviceType"); }
        }

        public static string FixedDeviceType {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FixedDeviceType"); }
        }

        public static string HiberfilDeviceType {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HiberfilDeviceType"); }
        }

        public static string PagefileDeviceType {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PagefileDeviceType"); }
        }

        public static string RemovableDeviceType {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RemovableDeviceType"); }
        }

        public static string UnsupportedDeviceType {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UnsupportedDeviceType"); }
        }

        public static string PlistFilesFilterOpenFile {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PlistFilesFilterOpenFile"); }
        }

        public static string PlistFilesFilterSaveAsXml {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PlistFilesFilterSaveAsXml"); }
        }

        public static string BrowserArtifacts {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BrowserArtifacts"); }
        }

        /// <summary>
        /// AddDataSource and AddDataSourceUnderscore read two different keys. The plain variant and
        /// the Underscore variant are independent entries, and each must exist in the resources.
        /// </summary>
        public static string AddDataSource {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AddDataSource"); }
        }

        public static string AddDataSourceUnderscore {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AddDataSourceUnderscore"); }
        }

        public static string SelectEvidenceToAnalyze {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectEvidenceToAnalyze"); }
        }

        public static string SelectDatasourceToCarve {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectDatasourceToCarve"); }
        }

        public static string ImageFilterMobileBackup {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImageFilterMobileBackup"); }
        }

        public static string ITunesBackup {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ITunesBackup"); }
        }

        public static string AppleCrashReports {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AppleCrashReports"); }
        }

        public static string SimCard {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SimCard"); }
        }

        public static string SimReader {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SimReader"); }
        }

        public static string SimReaderUnderscore {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SimReaderUnderscore"); }
        }

        public static string SimReaderSelectComPortTitle {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SimReaderSelectComPortTitle"); }
        }

        public static string SimReaderSourceOptions {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SimReaderSourceOptions"); }
        }

        public static string SimReaderProfileNameHint {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SimReaderProfileNameHint"); }
        }

        public static string SimCardName {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SimCardName"); }
        }

        public static string AtCommandMethodName {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AtCommandMethodName"); }
        }

        public static string AtCommandCardHasPinTitle {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AtCommandCardHasPinTitle"); }
        }

        public static string AtCommandCardHasPinMessage {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AtCommandCardHasPinMessage"); }
        }

        public static string ITunesEncryptedBackup {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ITunesEncryptedBackup"); }
        }

        public static string ConcordanceEDiscoveryLoadFile {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConcordanceEDiscoveryLoadFile"); }
        }

        public static string IsBuiltIn {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsBuiltIn"); }
        }

        public static string IsBuiltInDescription {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsBuiltInDescription"); }
        }

        /// <summary>
        /// Unlike the other Underscore properties, this key has an extra underscore before
        /// "Underscore" ("ShowOnFileSystem_Underscore"). You cannot get this key just by adding the
        /// prefix to the property name.
        /// </summary>
        public static string ShowOnFileSystemUnderscore {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowOnFileSystem_Underscore"); }
        }

        public static string SelectCaseToOpen {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectCaseToOpen"); }
        }

        public static string CanNotFind {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CanNotFind"); }
        }

        public static string ParsingSourceStructure {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ParsingSourceStructure"); }
        }

        public static string ParsingSourceStructureEllipsis {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ParsingSourceStructureEllipsis"); }
        }

        public static string DefaultBrowserApp {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DefaultBrowserApp"); }
        }

        public static string DefaultMailApp {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DefaultMailApp"); }
        }

        public static string AnalyzeDataSource {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzeDataSource"); }
        }

        public static string Loading {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Loading"); }
        }

        public static string CacheAccessCount {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CacheAccessCount"); }
        }

        public static string AccessCountOfTheCachedItem {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AccessCountOfTheCachedItem"); }
        }

        public static string CopyFilesRecursively {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyFilesRecursively"); }
        }

        public static string Zoom {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Zoom"); }
        }

        public static string ZoomLevelInGeolocationData {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ZoomLevelInGeolocationData"); }
        }

        public static string ZoomDescription {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ZoomDescription"); }
        }

        public static string NoItemsWithGeoTagsChecked {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoItemsWithGeoTagsChecked"); }
        }

        public static string GeolocationData {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GeolocationData"); }
        }

        public static string LocationAddressAccordingToGeolocationData {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LocationAddressAccordingToGeolocationData"); }
        }

        public static string LocationNameAccordingToGeolocationData {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LocationNameAccordingToGeolocationData"); }
        }

        /// <summary>
        /// The UTC and local creation-time terms are separate keys that only supply labels. No
        /// conversion between the two times is done here.
        /// </summary>
        public static string CreationTimeOfGeolocationDataUTC {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreationTimeOfGeolocationDataUTC"); }
        }

        public static string LocalCreationTimeOfGeolocationData {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LocalCreationTimeOfGeolocationData"); }
        }

        public static string SearchingGeolocationData {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingGeolocationData"); }
        }

        public static string AnalyzingGeolocationArtifacts0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingGeolocationArtifacts0"); }
        }

        public static string GeolocationDataItemList {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GeolocationDataItemList"); }
        }

        public static string ReadingGeolocationData {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingGeolocationData"); }
        }

        public static string Altitude {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Altitude"); }
        }

        public static string AltitudeDescription {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AltitudeDescription"); }
        }

        public static string Latitude {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Latitude"); }
        }

        public static string Longitude {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Longitude"); }
        }

        public static string PlaceName {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PlaceName"); }
        }

        public static string OfflineMap {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OfflineMap"); }
        }

        /// <summary>
        /// There is one key per hemisphere for latitude and longitude. Nothing in this class
        /// chooses between north and south or east and west; callers read whichever property they
        /// need.
        /// </summary>
        public static string GPSNorthLatitudeProperty {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GPSNorthLatitudeProperty"); }
        }

        public static string GPSSouthLatitudeProperty {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GPSSouthLatitudeProperty"); }
        }

        public static string GPSWestLongitudeProperty {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GPSWestLongitudeProperty"); }
        }

        public static string GPSEastLongitudeProperty {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GPSEastLongitudeProperty"); }
        }

        public static string SQLiteItemsReportTitle {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SQLiteItemsReportTitle"); }
        }

        /// <summary>
        /// These two properties differ only by the trailing 0 and point to two distinct keys. Both
        /// entries must exist for both properties to return text.
        /// </summary>
        public static string AnalyzingLogicalUFEDImage {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingLogicalUFEDImage"); }
        }

        public static string AnalyzingLogicalUFEDImage0 {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingLogicalUFEDImage0"); }
        }

        public static string HibernationOrSleepModeEvent {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HibernationOrSleepModeEvent"); }
        }

        public static string FeaturesXmlFileFilter {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FeaturesXmlFileFilter"); }
        }

        public static string LoadingFileTreeNodeFailed {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LoadingFileTreeNodeFailed"); }
        }

        public static string Title {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Title"); }
        }

        /// <summary>
        /// This key has no "Properties_Terms_" prefix, unlike nearly every other key in the class.
        /// TaskManagerPercents and TaskManagerElapsedTime use the same bare-key form, so adding the
        /// prefix to any of them would point the lookup at a different entry.
        /// </summary>
        public static string TaskManagerName {
            get { return LocalizationHelper.GetLocalizedStringResource("TaskManagerName"); }
        }

        public static string TaskManagerPercents {
            get { return LocalizationHelper.GetLocalizedStringResource("TaskManagerPercents"); }
        }

        public static string TaskManagerElapsedTime {
            get { return LocalizationHelper.GetLocalizedStringResource("TaskManagerElapsedTime"); }
        }

        /// <summary>
        /// From TaskManagerLogPath onward the prefix returns. The TaskManager terms therefore use
        /// two key styles, and a new TaskManager term has to pick one explicitly.
        /// </summary>
        public static string TaskManagerLogPath {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TaskManagerLogPath"); }
        }

        public static string TaskManagerAppLogPath {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TaskManagerAppLogPath"); }
        }

        public static string TaskManagerCaseLogPath {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TaskManagerCaseLogPath"); }
        }

        public static string Data {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Data"); }
        }

        public static string ChooseColumns {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ChooseColumns"); }
        }

        public static string IndexingData {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IndexingData"); }
        }

        public static string MessageAttachments {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MessageAttachments"); }
        }

        public static string Chats {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Chats"); }
        }

        public static string CloudFiles {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudFiles"); }
        }

        public static string Downloads {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Downloads"); }
        }

        public static string FileTransfers {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileTransfers"); }
        }

        public static string Jumplists {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Jumplists"); }
        }

        public static string MobileApplications {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MobileApplications"); }
        }

        public static string PaymentSystems {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PaymentSystems"); }
        }

        /// <summary>
        /// SystemEventLogs uses a different key from the singular SystemEventLog near the top of
        /// the class. The two can return different text and are maintained separately.
        /// </summary>
        public static string SystemEventLogs {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SystemEventLogs"); }
        }

        public static string TypedUrls {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TypedUrls"); }
        }

        public static string WALogonCount {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WALogonCount"); }
        }

        /// <summary>
        /// This is the last term in the class. New terms follow the same shape: a get-only static
        /// string property whose getter passes a single key literal to
        /// LocalizationHelper.GetLocalizedStringResource.
        /// </summary>
        public static string CacheFilePath {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CacheFilePath"); }
        }
    }
}

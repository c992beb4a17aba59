namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    
    
    /// <summary>
    ///   Represents a strongly typed terms.
    /// </summary>
    public static partial class PropertiesTerms {

        public static string TriageStartedAt {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TriageStartedAt");
            }
        }
        
        public static string TriageCompletedAt {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TriageCompletedAt");
            }
        }
        
        public static string AndroidSms {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AndroidSms");
            }
        }
        
        public static string IOSSms {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IOSSms");
            }
        }
        
        public static string KeyPathFilterName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_KeyPathFilterName");
            }
        }
        
        public static string TypeColon {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Type_Colon");
            }
        }
        
        public static string Hash {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Hash");
            }
        }
        
        public static string Tracker {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Tracker");
            }
        }
        
        public static string EMuleSharingFiles {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EMuleSharingFiles");
            }
        }
        
        public static string AnalyzingP2PFiles0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingP2PFiles0");
            }
        }
        
        public static string Latitude2 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Latitude2");
            }
        }
        
        public static string Longitude2 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Longitude2");
            }
        }
        
        public static string Referrer {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Referrer");
            }
        }
        
        public static string InstalledApplicationAccountFilterName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InstalledApplicationAccountFilterName");
            }
        }
        
        public static string NameColon {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Name_Colon");
            }
        }
        
        public static string SharingOrDownloadsFiles {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SharingOrDownloadsFiles");
            }
        }
        
        public static string SearchingP2PArtifacts {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingP2PArtifacts");
            }
        }
        
        public static string Links {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Links");
            }
        }
        
        public static string DeviceName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeviceName");
            }
        }
        
        public static string DriveSerialNumber {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DriveSerialNumber");
            }
        }
        
        public static string DriveType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DriveType");
            }
        }
        
        public static string LnkFileName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LnkFileName");
            }
        }
        
        public static string NetName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NetName");
            }
        }
        
        public static string NetworkProviderType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NetworkProviderType");
            }
        }
        
        public static string RelativePath {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RelativePath");
            }
        }
        
        public static string WorkingDirectory {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WorkingDirectory");
            }
        }
        
        public static string FullPath {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FullPath");
            }
        }
        
        public static string FileAttribute {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileAttribute");
            }
        }
        
        public static string MailImportanceFilterName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MailImportanceFilterName");
            }
        }
        
        public static string ImportanceHigh {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImportanceHigh");
            }
        }
        
        public static string ImportanceLow {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImportanceLow");
            }
        }
        
        public static string ImportanceNormal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImportanceNormal");
            }
        }
        
        public static string AttachmentsFilterName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AttachmentsFilterName");
            }
        }
        
        public static string TalkId {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TalkId");
            }
        }
        
        public static string ThreadId {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ThreadId");
            }
        }
        
        public static string StatusId {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StatusId");
            }
        }
        
        public static string EventId {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EventId");
            }
        }
        
        public static string Baidu {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Baidu");
            }
        }
        
        public static string Youdao {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Youdao");
            }
        }
        
        public static string SQLiteList {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SQLiteList");
            }
        }
        
        public static string ChooseColumnType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ChooseColumnType");
            }
        }
        
        public static string BECTrialCaseCannotBeOpened {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BECTrialCaseCannotBeOpened");
            }
        }
        
        public static string FromNick {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FromNick");
            }
        }
        
        public static string ToNick {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ToNick");
            }
        }
        
        public static string AcademicExport01 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcademicExport01");
            }
        }
        
        public static string DemoExport01 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DemoExport01");
            }
        }
        
        public static string TrialExport01 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TrialExport01");
            }
        }
        
        public static string NotForResaleExport01 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotForResaleExport01");
            }
        }
        
        public static string AnalyzeCheckedItems {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzeCheckedItems");
            }
        }
        
        public static string AnalyzePicture {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzePicture");
            }
        }
        
        public static string ExtractKeyFramesFromCheckedVideos {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractKeyFramesFromCheckedVideos");
            }
        }
        
        public static string SnapshotPropertiesTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SnapshotPropertiesTitle");
            }
        }
        
        public static string LastAutoConnectionTimeUtc {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastAutoConnectionTimeUtc");
            }
        }
        
        public static string LastAutoConnectionTimeLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastAutoConnectionTimeLocal");
            }
        }
        
        public static string LastConnectionTimeUtc {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastConnectionTimeUtc");
            }
        }
        
        public static string LastConnectionTimeLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastConnectionTimeLocal");
            }
        }
        
        public static string WifiConnections {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WifiConnections");
            }
        }
        
        public static string EncryptionType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EncryptionType");
            }
        }
        
        public static string IpConnection {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IpConnection");
            }
        }
        
        public static string IpConnections {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IpConnections");
            }
        }
        
        public static string XIpConnectionsFound {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_XIpConnectionsFound");
            }
        }
        
        public static string XWifiConnectionsFound {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_XWifiConnectionsFound");
            }
        }
        
        public static string NetworkConnections {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NetworkConnections");
            }
        }
        
        public static string SuspiciousProcessNameAnalysis {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SuspiciousProcessNameAnalysis");
            }
        }
        
        public static string SuspiciousProcessNameAnalysisFor0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SuspiciousProcessNameAnalysisFor0");
            }
        }
        
        public static string AnalyzeCheckedWithVirusTotal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzeCheckedWithVirusTotal");
            }
        }
        
        public static string AnalyzeWithVirusTotal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzeWithVirusTotal");
            }
        }
        
        public static string AnalyzingItemsWithVirusTotal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingItemsWithVirusTotal");
            }
        }
        
        public static string UploadingProcess0ToVirusTotal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UploadingProcess0ToVirusTotal");
            }
        }
        
        public static string UploadingFile0ToVirusTotal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UploadingFile0ToVirusTotal");
            }
        }
        
        public static string WaitingForScanResult0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WaitingForScanResult0");
            }
        }
        
        public static string EnteredVirusTotalAPIKeyIsInvalidRetry {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnteredVirusTotalAPIKeyIsInvalidRetry");
            }
        }
        
        public static string InvalidVirusTotalAPIKey {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InvalidVirusTotalAPIKey");
            }
        }
        
        public static string RunHashsetAnalysis {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RunHashsetAnalysis");
            }
        }
        
        public static string RunHashsetAnalysisOnCheckedItems {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RunHashsetAnalysisOnCheckedItems");
            }
        }
        
        public static string EnterPassword {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterPassword");
            }
        }
        
        public static string ItemsList {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ItemsList");
            }
        }
        
        public static string BubbleChatView {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BubbleChatView");
            }
        }
        
        public static string GridView {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GridView");
            }
        }
        
        public static string GalleryView {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GalleryView");
            }
        }
        
        public static string FirstInstallTimeUtc {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FirstInstallTimeUtc");
            }
        }
        
        public static string FirstInstallTimeLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FirstInstallTimeLocal");
            }
        }
        
        public static string InstallTimeUtc {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InstallTimeUtc");
            }
        }
        
        public static string InstallTimeLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InstallTimeLocal");
            }
        }
        
        public static string LastArrivalTimeUtc {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastArrivalTimeUtc");
            }
        }
        
        public static string LastArrivalTimeLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastArrivalTimeLocal");
            }
        }
        
        public static string LastRemovalTimeUtc {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastRemovalTimeUtc");
            }
        }
        
        public static string LastRemovalTimeLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastRemovalTimeLocal");
            }
        }
        
        public static string Cardholder {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Cardholder");
            }
        }
        
        public static string ColumnHeaderFileBackupTimeUTC {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderFileBackupTimeUTC");
            }
        }

        public static string ColumnHeaderFileDeletionTimeUTC {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderFileDeletionTimeUTC");
            }
        }

        public static string ColumnHeaderFileEntryChangeTimeUTC {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderFileEntryChangeTimeUTC");
            }
        }

        public static string ColumnHeaderMftFileAccessTimeUTC {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderMftFileAccessTimeUTC");
            }
        }

        public static string ColumnHeaderMftFileCreationTimeUtc {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderMftFileCreationTimeUtc");
            }
        }

        public static string ColumnHeaderMftFileEntryChangeTimeUTC {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderMftFileEntryChangeTimeUTC");
            }
        }

        public static string ColumnHeaderMftFileModificationTimeUtc {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderMftFileModificationTimeUtc");
            }
        }

        public static string ColumnHeaderFileBackupTimeLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderFileBackupTimeLocal");
            }
        }

        public static string ColumnHeaderFileDeletionTimeLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderFileDeletionTimeLocal");
            }
        }

        public static string ColumnHeaderFileEntryChangeTimeLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderFileEntryChangeTimeLocal");
            }
        }

        public static string ColumnHeaderMftFileAccessTimeLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderMftFileAccessTimeLocal");
            }
        }

        public static string ColumnHeaderMftFileCreationTimeLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderMftFileCreationTimeLocal");
            }
        }
        
        public static string ColumnHeaderMftFileEntryChangeTimeLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderMftFileEntryChangeTimeLocal");
            }
        }
        
        public static string ColumnHeaderMftFileModificationTimeLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderMftFileModificationTimeLocal");
            }
        }
        
        public static string Dhcp {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Dhcp");
            }
        }
        
        public static string FilterCriteriaGridColumnCount {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FilterCriteriaGridColumnCount");
            }
        }
        
        public static string CameraModel {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CameraModel");
            }
        }
        
        public static string Dimensions {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Dimensions");
            }
        }
        
        public static string UsbKeyId {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UsbKeyId");
            }
        }
        
        public static string TrialPeriodIsOverPleasePurchaseFullLicense {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TrialPeriodIsOverPleasePurchaseFullLicense");
            }
        }
        
        public static string Bytes {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Bytes");
            }
        }
        
        public static string Kilobytes {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Kilobytes");
            }
        }
        
        public static string Megabytes {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Megabytes");
            }
        }
        
        public static string Gigabytes {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Gigabytes");
            }
        }
        
        public static string Terabytes {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Terabytes");
            }
        }
        
        public static string MinimumSizeShouldBeSmallerThanMaximum {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MinimumSizeShouldBeSmallerThanMaximum");
            }
        }
        
        public static string MaximumSizeShouldBeGreaterThanMinimum {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MaximumSizeShouldBeGreaterThanMinimum");
            }
        }
        
        public static string Label {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Label");
            }
        }
        
        public static string Size {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Size");
            }
        }
        
        public static string DriveLetter {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DriveLetter");
            }
        }
        
        public static string SectorSize {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SectorSize");
            }
        }
        
        public static string StartSector {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StartSector");
            }
        }
        
        public static string ContactOriginTypeFilterName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ContactOriginTypeFilterName");
            }
        }
        
        public static string OriginType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OriginType");
            }
        }
        
        public static string ConnectionGraph {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConnectionGraph");
            }
        }
        
        public static string CopyingOverallBytesWithUnitAtSpeedXYZ {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyingOverallBytesWithUnitAtSpeedXYZ");
            }
        }
        
        public static string CopyingDiskAtSpeedXY {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyingDiskAtSpeedXY");
            }
        }
        
        public static string VerifyingAtSpeedXY {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VerifyingAtSpeedXY");
            }
        }
        
        public static string SourceChecksumXY {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SourceChecksumXY");
            }
        }
        
        public static string ImageChecksumXYZ {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImageChecksumXYZ");
            }
        }
        
        public static string HashMatch {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HashMatch");
            }
        }
        
        public static string HashDoesntMatch {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HashDoesntMatch");
            }
        }
        
        public static string CreatingDiskImagerForX {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingDiskImagerForX");
            }
        }
        
        public static string CreatingCommunitySet {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingCommunitySet");
            }
        }
        
        public static string CreatingSocialGraph {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingSocialGraph");
            }
        }
        
        public static string GraphAnalysisFinished {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GraphAnalysisFinished");
            }
        }
        
        public static string SavingGraph {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SavingGraph");
            }
        }
        
        public static string RelatedUrl {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RelatedUrl");
            }
        }
        
        public static string Status0ProcessedPasswordsCount1 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Status0ProcessedPasswordsCount1");
            }
        }
        
        public static string Snapshots {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Snapshots");
            }
        }
        
        public static string DeviceModel {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeviceModel");
            }
        }
        
        public static string DeviceModelType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeviceModelType");
            }
        }
        
        public static string IncorrectPassword {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IncorrectPassword");
            }
        }
        
        public static string IOsVersion {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IOsVersion");
            }
        }
        
        public static string ITunesVersion {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ITunesVersion");
            }
        }
        
        public static string SerialNumber {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SerialNumber");
            }
        }
        
        public static string TargetIdentifier {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TargetIdentifier");
            }
        }
        
        public static string UniqueIdentifier {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UniqueIdentifier");
            }
        }
        
        public static string FileHasEmbeddedFilesFilterName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileHasEmbeddedFilesFilterName");
            }
        }
        
        public static string WhatMobileDeviceWouldYouLikeToAcquire {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WhatMobileDeviceWouldYouLikeToAcquire");
            }
        }
        
        public static string ExtractingSessions {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingSessions");
            }
        }
        
        public static string Sessions {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Sessions");
            }
        }
        
        public static string ReadingSessions {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingSessions");
            }
        }
        
        public static string SessionList {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SessionList");
            }
        }
        
        public static string AcquisitionConfirmBackup {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquisitionConfirmBackup");
            }
        }
        
        public static string DhcpDomain {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DhcpDomain");
            }
        }
        
        public static string DhcpNameServer {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DhcpNameServer");
            }
        }
        
        public static string AnalyzingHashes0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingHashes0");
            }
        }
        
        public static string ImArtifactTypeMessage {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_Message");
            }
        }
        
        public static string ImArtifactTypeFileTransfer {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_FileTransfer");
            }
        }
        
        public static string ImArtifactTypeChat {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_Chat");
            }
        }
        
        public static string ImArtifactTypeSms {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_Sms");
            }
        }
        
        public static string ImArtifactTypeGameInvitation {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_GameInvitation");
            }
        }
        
        public static string ImArtifactTypeContactListAction {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_ContactListAction");
            }
        }
        
        public static string ImArtifactTypeUrl {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_Url");
            }
        }
        
        public static string ImArtifactTypeOther {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_Other");
            }
        }
        
        public static string ImArtifactTypeVideoCall {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_VideoCall");
            }
        }
        
        public static string ImArtifactTypeStatusChange {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_StatusChange");
            }
        }
        
        public static string ImArtifactTypePreference {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_Preference");
            }
        }
        
        public static string ImArtifactTypeBookmark {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_Bookmark");
            }
        }
        
        public static string ImArtifactTypeFavorites {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_Favorites");
            }
        }
        
        public static string ImArtifactTypeGeoLocation {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_GeoLocation");
            }
        }
        
        public static string ImArtifactTypeVideoTransfer {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_VideoTransfer");
            }
        }
        
        public static string ImArtifactTypePictureTransfer {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_PictureTransfer");
            }
        }
        
        public static string ImArtifactTypeVoiceMail {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_VoiceMail");
            }
        }
        
        public static string AccessMethod {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AccessMethod");
            }
        }
        
        public static string AccessMethodDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AccessMethodDescription");
            }
        }
        
        public static string GoogleAnalyticsFirstVisitCookie {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleAnalyticsFirstVisitCookie");
            }
        }
        
        public static string GoogleAnalyticsReferralCookie {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleAnalyticsReferralCookie");
            }
        }
        
        public static string GoogleAnalyticsSessionCookie {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleAnalyticsSessionCookie");
            }
        }
        
        public static string Referral {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Referral");
            }
        }
        
        public static string ReferralDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReferralDescription");
            }
        }
        
        public static string OutboundLinkEvents {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OutboundLinkEvents");
            }
        }
        
        public static string OutboundLinkEventsDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OutboundLinkEventsDescription");
            }
        }
        
        public static string SecondLastVisitTimeUtc {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SecondLastVisitTimeUtc");
            }
        }
        
        public static string SecondLastVisitTimeUtcDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SecondLastVisitTimeUtcDescription");
            }
        }
        
        public static string StartSessionTimeUtc {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StartSessionTimeUtc");
            }
        }
        
        public static string StartSessionTimeUtcDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StartSessionTimeUtcDescription");
            }
        }
        
        public static string ViewedPages {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ViewedPages");
            }
        }
        
        public static string ViewedPagesDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ViewedPagesDescription");
            }
        }
    }
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///  A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public static partial class PropertiesTerms {
        public static string ServiceStartType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ServiceStartType");
            }
        }
        
        public static string ServiceAccount {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ServiceAccount");
            }
        }
        
        public static string ReturnCode {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReturnCode");
            }
        }
        
        public static string TaskName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TaskName");
            }
        }
        
        public static string CantSwitchMobileDeviceToMode {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CantSwitchMobileDeviceToMode");
            }
        }
        
        public static string DeliveryStatus {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeliveryStatus");
            }
        }
        
        public static string ReadStatus {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadStatus");
            }
        }
        
        public static string DeliveryStatusFilterName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeliveryStatusFilterName");
            }
        }
        
        public static string NotSent {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotSent");
            }
        }
        
        public static string Sent {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Sent");
            }
        }
        
        public static string Delivered {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Delivered");
            }
        }
        
        public static string Viewed {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Viewed");
            }
        }
        
        public static string Failed {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Failed");
            }
        }
        
        public static string Accepted {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Accepted");
            }
        }
        
        public static string Refused {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Refused");
            }
        }
        
        public static string Missed {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Missed");
            }
        }
        
        public static string CachingPartition0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CachingPartition0");
            }
        }
        
        public static string ScheduleTask {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTask");
            }
        }
        
        public static string ReadingScheduleTasks {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingScheduleTasks");
            }
        }
        
        public static string ScheduleTaskSecurityDescriptor {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskSecurityDescriptor");
            }
        }
        
        public static string Triggers {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Triggers");
            }
        }
        
        public static string Actions {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Actions");
            }
        }
        
        public static string DynamicInfo {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DynamicInfo");
            }
        }
        
        public static string Schema {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Schema");
            }
        }
        
        public static string TaskWhiteListingNative {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TaskWhiteListingNative");
            }
        }
        
        public static string TaskWhiteListingThirdParty {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TaskWhiteListingThirdParty");
            }
        }
        
        public static string Services {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Services");
            }
        }
        
        public static string ServiceLibrary {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ServiceLibrary");
            }
        }
        
        public static string ChangeDefaultFileAssociation {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ChangeDefaultFileAssociation");
            }
        }
        
        public static string DefaultRegistryKey {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DefaultRegistryKey");
            }
        }
        
        public static string DelegateExecuteRegistryKey {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DelegateExecuteRegistryKey");
            }
        }
        
        public static string MultiSelectModelRegistryKey {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MultiSelectModelRegistryKey");
            }
        }
        
        public static string IsolatedCommandRegistryKey {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsolatedCommandRegistryKey");
            }
        }
        
        public static string TeamViewerConnections {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TeamViewerConnections");
            }
        }
        
        public static string Execution {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Execution");
            }
        }
        
        public static string Persistence {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Persistence");
            }
        }
        
        public static string AccessibilityFeatures {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AccessibilityFeatures");
            }
        }
        
        public static string BrowserExtensions {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BrowserExtensions");
            }
        }
        
        public static string LogonScripts {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LogonScripts");
            }
        }
        
        public static string Startup {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Startup");
            }
        }
        
        public static string ScheduledTasks {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduledTasks");
            }
        }
        
        public static string WMIEventSubscription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WMIEventSubscription");
            }
        }
        
        public static string RemoteConnections {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RemoteConnections");
            }
        }
        
        public static string OutgoingRDPConnections {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OutgoingRDPConnections");
            }
        }
        
        public static string User {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_User");
            }
        }
        
        public static string UserUnderscore {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_User_Underscore");
            }
        }
        
        public static string ConnectUniqueID {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConnectUniqueID");
            }
        }
        
        public static string SessionID {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SessionID");
            }
        }
        
        public static string ColumnHeaderLatitudeDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderLatitudeDescription");
            }
        }
        
        public static string ColumnHeaderLongitudeDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderLongitudeDescription");
            }
        }
        
        public static string ColumnHeaderPlaceNameDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderPlaceNameDescription");
            }
        }
        
        public static string Filter {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Filter");
            }
        }
        
        public static string FilterUnderscore {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FilterUnderscore");
            }
        }
        
        public static string Query {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Query");
            }
        }
        
        public static string Arguments {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Arguments");
            }
        }
        
        public static string LogonType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LogonType");
            }
        }
        
        public static string RunLevel {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RunLevel");
            }
        }
        
        public static string ScheduleTaskItemCommand {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskItemCommand");
            }
        }
        
        public static string CheckJailbreakStatus {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CheckJailbreakStatus");
            }
        }
        
        public static string DisconnectAnotherIosDevices {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DisconnectAnotherIosDevices");
            }
        }
        
        public static string WhatDeviceAcquisitionMethodWouldYouLikeToUse {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WhatDeviceAcquisitionMethodWouldYouLikeToUse");
            }
        }
        
        public static string SelectDeviceAcquisitionMethod {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectDeviceAcquisitionMethod");
            }
        }
        
        public static string CopyImage0ToServer {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyImage0ToServer");
            }
        }
        
        public static string CreateDiskImage0ForRemoteDevice1 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateDiskImage0ForRemoteDevice1");
            }
        }
        
        public static string CreateRamImageForRemoteDevice0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateRamImageForRemoteDevice0");
            }
        }
        
        public static string ReadContentOfTheFolder0ForRemoteDevice1 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadContentOfTheFolder0ForRemoteDevice1");
            }
        }
        
        public static string Jailbreak {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Jailbreak");
            }
        }
        
        public static string JailbreakAvailable {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_JailbreakAvailable");
            }
        }
        
        public static string JailbreakNotAvailable {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_JailbreakNotAvailable");
            }
        }
        
        public static string FileId {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileId");
            }
        }
        
        public static string ProductName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProductName");
            }
        }
        
        public static string Publisher {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Publisher");
            }
        }
        
        public static string FileHandle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileHandle");
            }
        }
        
        public static string ScheduleTaskDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskDescription");
            }
        }
        
        public static string ScheduleTaskNameDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskNameDescription");
            }
        }
        
        public static string KeyPathDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_KeyPathDescription");
            }
        }
        
        public static string ScheduleTaskHashDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskHashDescription");
            }
        }
        
        public static string ScheduleTaskSIDDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskSIDDescription");
            }
        }
        
        public static string ScheduleTaskSourceDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskSourceDescription");
            }
        }
        
        public static string ScheduleTaskAuthorDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskAuthorDescription");
            }
        }
        
        public static string ScheduleTaskDescDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskDescDescription");
            }
        }
        
        public static string ScheduleTaskURIDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskURIDescription");
            }
        }
        
        public static string ScheduleTaskTriggersDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskTriggersDescription");
            }
        }
        
        public static string ScheduleTaskActionsDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskActionsDescription");
            }
        }
        
        public static string ScheduleTaskDynamicInfoDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskDynamicInfoDescription");
            }
        }
        
        public static string ScheduleTaskSchemaDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskSchemaDescription");
            }
        }
        
        public static string ScheduleTaskDataDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskDataDescription");
            }
        }
        
        public static string ScheduleTaskDateDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskDateDescription");
            }
        }
        
        public static string ScheduleTaskLogonTypeDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskLogonTypeDescription");
            }
        }
        
        public static string ScheduleTaskRunLevelDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskRunLevelDescription");
            }
        }
        
        public static string ScheduleTaskCommandDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskCommandDescription");
            }
        }
        
        public static string ScheduleTaskArgumentsDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskArgumentsDescription");
            }
        }
        
        public static string ScheduleTaskIsWhitelistedDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScheduleTaskIsWhitelistedDescription");
            }
        }
        
        public static string LastWriteTimeUtcDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastWriteTimeUtcDescription");
            }
        }
        
        public static string ValueDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ValueDescription");
            }
        }
        
        public static string ApplicationStartupDataDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ApplicationStartupDataDescription");
            }
        }
        
        public static string ApplicationDefaultParamDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ApplicationDefaultParamDescription");
            }
        }
        
        public static string ApplicationDelegateExecuteParamDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ApplicationDelegateExecuteParamDescription");
            }
        }
        
        public static string ApplicationMultiSelectModelParamDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ApplicationMultiSelectModelParamDescription");
            }
        }
        
        public static string ApplicationIsolatedCommandParamDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ApplicationIsolatedCommandParamDescription");
            }
        }
        
        public static string ServiceIsWhitelistedDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ServiceIsWhitelistedDescription");
            }
        }
        
        public static string RemoteConnectionIDDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RemoteConnectionIDDescription");
            }
        }
        
        public static string RemoteConnectionDateStartDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RemoteConnectionDateStartDescription");
            }
        }
        
        public static string RemoteConnectionDateEndDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RemoteConnectionDateEndDescription");
            }
        }
        
        public static string RemoteConnectionDurationDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RemoteConnectionDurationDescription");
            }
        }
        
        public static string RemoteConnectionConnectionTypeDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RemoteConnectionConnectionTypeDescription");
            }
        }
        
        public static string RemoteConnectionConnectionUniqueIDDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RemoteConnectionConnectionUniqueIDDescription");
            }
        }
        
        public static string EvidenceFailureReasonDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EvidenceFailureReasonDescription");
            }
        }
        
        public static string EvidenceReturnCodeDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EvidenceReturnCodeDescription");
            }
        }
        
        public static string EvidenceFileIdDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EvidenceFileIdDescription");
            }
        }
        
        public static string EvidenceVersionDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EvidenceVersionDescription");
            }
        }
        
        public static string EvidenceProductNameDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EvidenceProductNameDescription");
            }
        }
        
        public static string EvidencePublisherDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EvidencePublisherDescription");
            }
        }
        
        public static string WMICustomerTypeDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WMICustomerTypeDescription");
            }
        }
        
        public static string FormattedDuration {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FormattedDuration");
            }
        }
        
        public static string FormattedDurationDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FormattedDurationDescription");
            }
        }
        
        public static string BitLockedVolume {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BitLockedVolume");
            }
        }
        
        public static string RemoteAcquisition {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RemoteAcquisition");
            }
        }
        
        public static string SwitchingConnectionMode {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SwitchingConnectionMode");
            }
        }
        
        public static string SwitchingConnectionModeInstruction {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SwitchingConnectionModeInstruction");
            }
        }
        
        public static string DataSourceType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DataSourceType");
            }
        }
        
        public static string Prefetch {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Prefetch");
            }
        }
        
        public static string SystemLog {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SystemLog");
            }
        }
        
        public static string FileExtension {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileExtension");
            }
        }
        
        public static string LowerCaseLongPathDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LowerCaseLongPathDescription");
            }
        }
        
        public static string LongPathHash {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LongPathHash");
            }
        }
        
        public static string BinFileVersion {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BinFileVersion");
            }
        }
        
        public static string IsOSComponent {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsOSComponent");
            }
        }
        
        public static string SpecifyImageCreationOptions {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SpecifyImageCreationOptions");
            }
        }
        
        public static string WhatTypeOfImageWouldYouLikeToCreate {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WhatTypeOfImageWouldYouLikeToCreate");
            }
        }
        
        public static string AcquiringDisk {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquiringDisk");
            }
        }
        
        public static string DisableScreenLockWarning {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DisableScreenLockWarning");
            }
        }
        
        public static string DisablingAutlockiOS {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DisablingAutlockiOS");
            }
        }
        
        public static string SureUnlockiDevice {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SureUnlockiDevice");
            }
        }
        
        public static string WaitUntilAutolockDisabled {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WaitUntilAutolockDisabled");
            }
        }
        
        public static string OperationScheduledToRunAt0OrLater {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationScheduledToRunAt0OrLater");
            }
        }
        
        public static string TransferringDataToServer {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TransferringDataToServer");
            }
        }
        
        public static string CreateADBBackupForRemoteDevice0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateADBBackupForRemoteDevice0");
            }
        }
        
        public static string CreateDDImageForRemoteDevice0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateDDImageForRemoteDevice0");
            }
        }
        
        public static string Create0ImageForRemoteDevice1 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Create0ImageForRemoteDevice1");
            }
        }
        
        public static string CreateOdinImageForRemoteDevice0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateOdinImageForRemoteDevice0");
            }
        }
        
        public static string CreateMtpImageForRemoteDevice0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateMtpImageForRemoteDevice0");
            }
        }
        
        public static string AcquiringRam {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquiringRam");
            }
        }
        
        public static string CreateFullLogicalBackupForRemoteDevice0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateFullLogicalBackupForRemoteDevice0");
            }
        }
        
        public static string CreateITunesBackupForRemoteDevice0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateITunesBackupForRemoteDevice0");
            }
        }
        
        public static string AuthorizationLockdownFile {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AuthorizationLockdownFile");
            }
        }
        
        public static string WaitAuthorizationLockdownFile {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WaitAuthorizationLockdownFile");
            }
        }
        
        public static string RestartRemoteAcquisitionServer {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RestartRemoteAcquisitionServer");
            }
        }
        
        public static string BitLockerIsDetectedPleaseEnterUnlockPasswordRecoveryKey {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BitLockerIsDetectedPleaseEnterUnlockPasswordRecoveryKey");
            }
        }
        
        public static string PleaseEnterCredentialsForDatasource {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PleaseEnterCredentialsForDatasource");
            }
        }
        
        public static string SaveToFile {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SaveToFile");
            }
        }
        
        public static string ExportingToBer {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExportingToBer");
            }
        }
        
        public static string WaitingForAllTasksToBeFinished {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WaitingForAllTasksToBeFinished");
            }
        }
        
        public static string LensModelProperty {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LensModelProperty");
            }
        }
        
        public static string CreateITunesBackupFor0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateITunesBackupFor0");
            }
        }
        
        public static string CreatingITunesBackupFor0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingITunesBackupFor0");
            }
        }
        
        public static string CreateFullLogicalImageFor0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateFullLogicalImageFor0");
            }
        }
        
        public static string CreatingFullLogicalImageFor0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingFullLogicalImageFor0");
            }
        }
        
        public static string CreateScreenCapturesFor0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateScreenCapturesFor0");
            }
        }
        
        public static string CreatingScreenCapturesFor0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingScreenCapturesFor0");
            }
        }
        
        public static string TopSiteRank {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TopSiteRank");
            }
        }
        
        public static string TopSiteRankDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TopSiteRankDescription");
            }
        }
        
        public static string Redirects {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Redirects");
            }
        }
        
        public static string RedirectsDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RedirectsDescription");
            }
        }
        
        public static string AcquiringRemoteTaskName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquiringRemoteTaskName");
            }
        }
        
        public static string ExtractingProcessData0At1MbSec {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingProcessData0At1MbSec");
            }
        }
        
        public static string UpdatingRemoteAgent {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UpdatingRemoteAgent");
            }
        }
        
        public static string AcquireMtkDevice01 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquireMtkDevice01");
            }
        }
        
        public static string AcquiringMtkDevice01 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquiringMtkDevice01");
            }
        }
        
        public static string CreateBackupOfRemoteMtkDevice01 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateBackupOfRemoteMtkDevice0_1");
            }
        }
        
        public static string SelectMediatekAcquisitionSettingsSubtitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectMediatekAcquisitionSettingsSubtitle");
            }
        }
        
        public static string SelectMediatekAcquisitionSettingsTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectMediatekAcquisitionSettingsTitle");
            }
        }
        
        public static string SelectQualcommAcquisitionSettingsSubtitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectQualcommAcquisitionSettingsSubtitle");
            }
        }
        
        public static string SelectQualcommAcquisitionSettingsTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectQualcommAcquisitionSettingsTitle");
            }
        }
        
        public static string SelectSpreadtrumAcquisitionSettingsSubtitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectSpreadtrumAcquisitionSettingsSubtitle");
            }
        }
        
        public static string SelectSpreadtrumAcquisitionSettingsTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectSpreadtrumAcquisitionSettingsTitle");
            }
        }
        
        public static string SelectDaFileFilter {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectDaFileFilter");
            }
        }
        
        public static string SelectAuthFileFilter {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectAuthFileFilter");
            }
        }
        
        public static string SelectFirehoseProgrammerLabel {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectFirehoseProgrammerLabel");
            }
        }
        
        public static string SelectSpreadtrumChipModelLabel {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectSpreadtrumChipModelLabel");
            }
        }
        
        public static string MtkConnectDeviceInstruction {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MtkConnectDeviceInstruction");
            }
        }
        
        public static string MtkConnectDeviceSubTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MtkConnectDeviceSubTitle");
            }
        }
        
        public static string MtkConnectDeviceTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MtkConnectDeviceTitle");
            }
        }
    }
}

using System;
using System.Linq;

namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    public static partial class PropertiesTerms
    {
        /// <summary>
        /// This is the device category for audio and video recording/playing devices
        /// </summary>
        public static string VCR { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VCR"); } }

        /// <summary>
        /// This is the device category for video capturing devices
        /// </summary>
        public static string Camera { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Camera"); } }

        /// <summary>
        /// This is the device category for devices used for conferencing
        /// </summary>
        public static string Conferencing { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Conferencing"); } }

        /// <summary>
        /// This is the device category for devices like displays and audio loudspeakers
        /// </summary>
        public static string DisplayLoudspeaker { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DisplayLoudspeaker"); } }

        /// <summary>
        /// This is the device category for devices like smartphones, action cams, WiFi watches
        /// </summary>
        public static string GamingToy { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GamingToy"); } }

        /// <summary>
        /// This is the device category for computer monitors
        /// </summary>
        public static string Monitor { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Monitor"); } }

        /// <summary>
        /// This is the device category for headsets
        /// </summary>
        public static string Headset { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Headset"); } }

        /// <summary>
        /// This is the device category for computers
        /// </summary>
        public static string Computer { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Computer"); } }

        /// <summary>
        /// This is the device category for desktop computers
        /// </summary>
        public static string ComputerDesktop { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ComputerDesktop"); } }

        /// <summary>
        /// This is the device category for PDAs
        /// </summary>
        public static string ComputerPDA { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ComputerPDA"); } }

        /// <summary>
        /// This is the device category for laptop computers
        /// </summary>
        public static string ComputerLaptop { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ComputerLaptop"); } }

        /// <summary>
        /// This is the device category for servers
        /// </summary>
        public static string ComputerServer { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ComputerServer"); } }

        /// <summary>
        /// This is the device category for a medical device (e.g blood pressure monitor, blood sugar monitor, etc.)
        /// </summary>
        public static string Health { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Health"); } }

        /// <summary>
        /// This is the device category for health-related devices that take blood
        /// </summary>
        public static string HealthBlood { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HealthBlood"); } }

        /// <summary>
        /// This is the device category for a medical device (e.g blood pressure monitor, blood sugar monitor, etc.)
        /// </summary>
        public static string HealthData { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HealthData"); } }

        /// <summary>
        /// This is the device category for health-related meters that show glucose levels
        /// </summary>
        public static string HealthGlucose { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HealthGlucose"); } }

        /// <summary>
        /// This is the device category for health-related meters that work with pulse oximeter
        /// </summary>
        public static string HealthPulseOximeter { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HealthPulseOximeter"); } }

        /// <summary>
        /// This is the device category for health-related meters that show pulse rate
        /// </summary>
        public static string HealthPulseRate { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HealthPulseRate"); } }

        /// <summary>
        /// This is the device category for health-related meters that show body temperature
        /// </summary>
        public static string HealthThermometer { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HealthThermometer"); } }

        /// <summary>
        /// This is the device category for health-related scales
        /// </summary>
        public static string HealthWeighing { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HealthWeighing"); } }

        /// <summary>
        /// This is the device category for imaging scanners such as MRI, CT scans, etc.
        /// </summary>
        public static string Imaging { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Imaging"); } }

        /// <summary>
        /// This is the device category for working as a phone modem
        /// </summary>
        public static string Phone { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Phone"); } }

        /// <summary>
        /// This is the device category for toys and games
        /// </summary>
        public static string Toy { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Toy"); } }

        /// <summary>
        /// This is the device category for wearable computer devices
        /// </summary>
        public static string Wearable { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Wearable"); } }

        /// <summary>
        /// This is the device category for wearable computer devices used as glasses
        /// </summary>
        public static string WearableGlasses { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WearableGlasses"); } }

        /// <summary>
        /// This is the device category for wearable computer devices used as a helmet
        /// </summary>
        public static string WearableHelmet { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WearableHelmet"); } }

        /// <summary>
        /// This is the device category for wearable computer devices used as a jacket
        /// </summary>
        public static string WearableJacket { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WearableJacket"); } }

        /// <summary>
        /// This is the device category for wearable computer devices used as a pager
        /// </summary>
        public static string WearablePager { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WearablePager"); } }

        /// <summary>
        /// This is the device category for wearable computer devices used as a watch
        /// </summary>
        public static string WearableWatch { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WearableWatch"); } }

        /// <summary>
        /// This is the device category for peripherals e.g. MODEMS
        /// </summary>
        public static string Peripheral { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Peripheral"); } }

        /// <summary>
        /// This is the device category for network devices, e.g. access points
        /// </summary>
        public static string Networking { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Networking"); } }

        /// <summary>
        /// This is the device category for any devices that's category could not be determined
        /// </summary>
        public static string Uncategorized { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Uncategorized"); } }

        /// <summary>
        /// This is the exceptional cause of failed app downgrade process in case of a higher version.
        /// </summary>
        public static string ApkDowngrade { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ApkDowngrade"); } }

        /// <summary>
        /// This is the title of the message box which appears in case corrupted applications have been detected on the device.
        /// </summary>
        public static string CorruptedAppsDetected { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CorruptedAppsDetected"); } }

        /// <summary>
        /// This is the description of the message box which appears in case corrupted applications have been detected on the device.
        /// </summary>
        public static string CorruptedAppsDetectedDescription { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CorruptedAppsDetectedDescription"); } }

        /// <summary>
        /// This is the progress step of the corrupted apps detection pipeline
        /// </summary>
        public static string CollectingSystemInformation { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CollectingSystemInformation"); } }

        /// <summary>
        /// This is the progress step of the corrupted apps detection pipeline
        /// </summary>
        public static string DowngradingApplications { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DowngradingApplications"); } }

        /// <summary>
        /// This is the progress step of the corrupted apps detection pipeline
        /// </summary>
        public static string RestoringApplications { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RestoringApplications"); } }

        /// <summary>
        /// This is the progress step of the corrupted apps detection pipeline
        /// </summary>
        public static string RebootingDevice { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RebootingDevice"); } }

        /// <summary>
        /// This is the progress step of the corrupted apps detection pipeline
        /// </summary>
        public static string InstallingAgent { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InstallingAgent"); } }

        /// <summary>
        /// This is the progress step of the corrupted apps detection pipeline
        /// </summary>
        public static string UninstallingAgent { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UninstallingAgent"); } }

        /// <summary>
        /// This is the progress step of the corrupted apps detection pipeline
        /// </summary>
        public static string CollectingData { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CollectingData"); } }

        /// <summary>
        /// This is a column header of a table in HashSetMatch report
        /// </summary>
        public static string FilePathAndHashValue { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FilePathAndHashValue"); } }

        /// <summary>
        /// This is a section title in HashSetMatch report
        /// </summary>
        public static string HashMatchTitle { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HashMatchTitle"); } }

        /// <summary>
        /// This is a column header of a table in HashSetMatch report
        /// </summary>
        public static string HashSetMatchFilePath { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HashSetMatchFilePath"); } }

        /// <summary>
        /// This is a text displayed for selected partition column logical size, which tells that partition is encrypted asnd for now we can't browse it's contents. BecX summary scan must be run, so it cat provide proper percentage of acquired data
        /// </summary>
        public static string PartitionIsEncrypted { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PartitionIsEncrypted"); } }

        /// <summary>
        /// This is a link displayed for selected partition column logical size in 'Partitions with unknown file system', which suggest run BecX for more useful info regarding percentage of acquired data
        /// </summary>
        public static string UseBecXForEncryptedPartitions { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UseBecXForEncryptedPartitions"); } }

        /// <summary>
        /// This is a link display opening log file
        /// </summary>
        public static string OpenLogFile { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenLogFile"); } }

        /// <summary>
        /// This is a link display opening log folder
        /// </summary>
        public static string OpenLogFolder { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenLogFolder"); } }

        /// <summary>
        /// This is a link display copying log path
        /// </summary>
        public static string CopyLogPath { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyLogPath"); } }

        /// <summary>
        /// This is a link display for cancelling running task. For more context see property BackgroundTaskVerb_TASK
        /// </summary>
        public static string CancelTask { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CancelTask"); } }

        /// <summary>
        /// This is a link to go to profile in artifacts from
        /// </summary>
        public static string GoToProfileInArtifacts { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoToProfileInArtifacts"); } }

        /// <summary>
        /// This is a label for a button used to select a specific file in the 'File System' tab
        /// </summary>
        public static string ShowOnFileSystem { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowOnFileSystem"); } }

        /// <summary>
        /// This is a label for a button used to select a specific file in the 'Search Results' tab
        /// </summary>
        public static string ShowInSearchResults { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowInSearchResults"); } }

        /// <summary>
        /// This is a link to open report file in artifacts while uploading
        /// </summary>
        public static string OpenReportFile { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenReportFile"); } }

        /// <summary>
        /// This is a link to open report folder in artifacts while uploading
        /// </summary>
        public static string OpenReportFolder { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenReportFolder"); } }

        /// <summary>
        /// This is a link to open key dictionary file in artifacts while uploading
        /// </summary>
        public static string OpenKeyDictionary { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenKeyDictionary"); } }

        /// <summary>
        /// This is a link to open key dictionary folder in artifacts while uploading
        /// </summary>
        public static string OpenKeyDictionaryFolder { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenKeyDictionaryFolder"); } }

        /// <summary>
        /// This is a link to copy path to Evidence Reader
        /// </summary>
        public static string CopyPathToEvidenceReader { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyPathToEvidenceReader"); } }

        /// <summary>
        /// This is a link to open Evidence Reader folder in artifacts while uploading
        /// </summary>
        public static string OpenEvidenceReaderFolder { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenEvidenceReaderFolder"); } }

        /// <summary>
        /// This is a title for a textbox for entering bag number in AcquireFunctionVM
        /// </summary>
        public static string BagNumber { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BagNumber"); } }

        /// <summary>
        /// This is a warning text displayed when free disk space is running out during BST export
        /// </summary>
        public static string NotEnoughDiskSpaceForExportDuringProcessing { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotEnoughDiskSpaceForExportDuringProcessing"); } }

        /// <summary>
        /// This is a warning text displayed when free disk space is running out before BST export
        /// </summary>
        public static string NotEnoughDiskSpaceForExportAtStart { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotEnoughDiskSpaceForExportAtStart"); } }

        /// <summary>
        /// This is a warning title displayed when free disk space is running out during BST export
        /// </summary>
        public static string NotEnoughDiskSpaceTitle { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotEnoughDiskSpaceTitle"); } }

        /// <summary>
        /// This is the name of the group box on SearchPage that contains controls related to options around profile search.
        /// </summary>
        public static string ProfileSearchOptions { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProfileSearchOptions"); } }

        /// <summary>
        /// This is the name of the group box on SearchPage that contains controls that provide locations of files that are subject to search.
        /// </summary>
        public static string DriveSelection { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DriveSelection"); } }

        /// <summary>
        /// This is the name of the group box on ExportFunctionPage that contains settings for data export
        /// </summary>
        public static string ExportOptions { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExportOptions"); } }

        /// <summary>
        /// This is the name of the group box on ExportFunctionPage that contains controls that select which types of data is to be exported
        /// </summary>
        public static string ItemsToExport { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ItemsToExport"); } }

        /// <summary>
        /// This is the name of the group box on ExportFunctionPage that contains controls related to options around RAM acquisition.
        /// </summary>
        public static string RamAcquisitionOptions { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RamAcquisitionOptions"); } }

        /// <summary>
        /// This is the name of the group box on ExportFunctionPage that contains controls related to options around RamAcquisition
        /// </summary>
        public static string RamAcquisition { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RamAcquisition"); } }

        /// <summary>
        /// This is the name of the group box on ExportFunctionPage that contains controls related to options around RamAcquisition
        /// </summary>
        public static string SelectSource { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectSource"); } }

        /// <summary>
        /// This is the name of the group box on ExportFunctionPage that contains controls related to options around triage.
        /// </summary>
        public static string ReviewTriageOptions { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReviewTriageOptions"); } }

        /// <summary>
        /// This is the name of the group box on SearchPage and ExportFunctionPage that provides access to the progress bar and progress percentage label.
        /// </summary>
        public static string ProgressDisplay { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProgressDisplay"); } }

        /// <summary>
        /// This is the name of the group box on ReviewTriageOptions that contains controls related on triage acquisition progress.
        /// </summary>
        public static string TriageProgressDisplay { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TriageProgressDisplay"); } }

        /// <summary>
        /// This is the header of a notification that informs that a device with saved password is connected to ec
        /// </summary>
        public static string PasscodeBruteforceAvailable { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PasscodeBruteforceAvailable"); } }

        /// <summary>
        /// This is the body of a notification that informs that a device with saved password is connected to ec
        /// This is the message shown next to the bottom right corner, when passcode brutforce is available after device connection
        /// </summary>
        public static string PasscodeBruteforceAvailableDescription { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PasscodeBruteforceAvailableDescription"); } }

        /// <summary>
        /// This is a tooltip displayed when sending a request to dfir server to passcode bruteforce
        /// </summary>
        public static string BrutforcingPasscode { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BrutforcingPasscode"); } }

        /// <summary>
        /// This is a text displayed when sending a request to dfir server to passcode bruteforce
        /// </summary>
        public static string BrutforcingPasscodeEllipsis { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BrutforcingPasscodeEllipsis"); } }

        /// <summary>
        /// This is a tooltip displayed when found passcode to display it. Argument 0 is a value of found passcode (must be provided)
        /// </summary>
        public static string CurrentPasscodeX { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CurrentPasscodeX"); } }

        /// <summary>
        /// This string will be shown when no Apple device is connected
        /// </summary>
        public static string AppleDeviceNotConnected { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AppleDeviceNotConnected"); } }

        /// <summary>
        /// This string will be shown when no Apple device is connected
        /// </summary>
        public static string AppleDeviceNotConnectedDescription { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AppleDeviceNotConnectedDescription"); } }

        /// <summary>
        /// This string is displayed when multiple Apple devices are connected
        /// </summary>
        public static string AppleMultipleDevicesConnected { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AppleMultipleDevicesConnected"); } }

        /// <summary>
        /// This string is displayed when multiple Apple devices are connected
        /// </summary>
        public static string AppleMultipleDevicesConnectedDescription { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AppleMultipleDevicesConnectedDescription"); } }

        /// <summary>
        /// This is a warning displayed if an attempt to open a non-NCase CRF case file in NCase
        /// </summary>
        public static string NotNCase { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotNCase"); } }

        /// <summary>
        /// This is a warning displayed if an attempt to open a CRF case file in a regular acquisition product
        /// </summary>
        public static string PleaseUseXToOpenCase { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PleaseUseXToOpenCase"); } }

        /// <summary>
        /// This string will be shown when no Android device is connected
        /// </summary>
        public static string AndroidDeviceNotConnected { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AndroidDeviceNotConnected"); } }

        /// <summary>
        /// This string will be shown when no Android device is connected
        /// </summary>
        public static string AndroidDeviceNotConnectedDescription { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AndroidDeviceNotConnectedDescription"); } }

        /// <summary>
        /// This string is displayed when multiple Android devices are connected
        /// </summary>
        public static string AndroidMultipleDevicesConnected { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AndroidMultipleDevicesConnected"); } }

        /// <summary>
        /// This string is displayed when multiple Android devices are connected
        /// </summary>
        public static string AndroidMultipleDevicesConnectedDescription { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AndroidMultipleDevicesConnectedDescription"); } }

        /// <summary>
        /// This is the header of the notification box before starting bst aimage creation for Android. Device 0 is the code where part of the secrentence will be replaced by device. Device can be "iOS, Android, TIForensics"
        /// </summary>
        public static string CreateImageForDevice0 { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateImageForDevice0"); } }

        /// <summary>
        /// This is the header of the notification box during bst image creation for Android device. Device 0 is the code where part of the secrentence will be replaced by device. Device can be "iOS, Android, TIForensics"
        /// </summary>
        public static string CreatingImageForDevice0 { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingImageForDevice0"); } }

        /// <summary>
        /// This is title for the bruteforce file dialog
        /// </summary>
        public static string BruteforceDictionaryFilterOpenFile { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BruteforceDictionaryFilterOpenFile"); } }

        /// <summary>
        /// This is a message that denotes that the computer or desktop computer acquisition and examination workflows are unavailable.
        /// </summary>
        public static string YourLicenseDoesNotIncludeComputerModule { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_YourLicenseDoesNotIncludeComputerModule"); } }

        /// <summary>
        /// This is a message that denotes that the Android or Apple device acquisition and examination workflows are unavailable.
        /// </summary>
        public static string YourLicenseDoesNotIncludeMobileModule { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_YourLicenseDoesNotIncludeMobileModule"); } }

        /// <summary>
        /// This is a message that denotes that the Facebook acquisition and examination workflows are unavailable.
        /// </summary>
        public static string YourLicenseDoesNotIncludeCloudModule { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_YourLicenseDoesNotIncludeCloudModule"); } }

        /// <summary>
        /// This is the title of the window where user can enter key for iOS
        /// </summary>
        public static string SetIosSignalKey { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SetIosSignalKey"); } }

        /// <summary>
        /// This is description for the iOS signal key
        /// </summary>
        public static string EnterIosSignalKey { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterIosSignalKey"); } }

        /// <summary>
        /// This is a part of tooltip text on the "Search evidence" page with information about the size of the physical volume. [arguments:0:number:String:DI:formatted number; 1:multiplier (unit):String:DI:X GB/MB/KB, number is formatted
        /// </summary>
        public static string MftInfo { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MftInfo"); } }

        /// <summary>
        /// Export of data to BER is currently available only as paid feature. Argument 0 will be replaced with short name of product, for example "EC/CR/PLM/PC"
        /// </summary>
        public static string ExportDataToBerInTrialNotAvailable { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExportDataToBerInTrialNotAvailable"); } }

        /// <summary>
        /// Title of tooltip on the review triage options group box. Argument 0 will be replaced with "Date interval of triage report (IR-49)" localized term, so you should know where it's shown and translate it equally to this term. Date format is plugged in as argument 1, in which there are symbols dd which represent day (like 03), MM which represent month (like 03) and yyyy which represent year (like 2020), symbol "-" should be a dash symbol, and symbol "/" will will be replaced with symbol "Date seperator" localized term, so you should know where it's shown and translate it equally to this term. Argument 2 is set of arguments which describes date of triage report. First argument is start of triage report, if exists, if not replaced with "the beginning of the triage report" term with style teInlineCode formatting. Second part is the same as second argument in this term for end of triage report. For example, "Date interval of triage report ([start] to [end])". Whole semntence with all tags could be replaced with term which not have any more needed arguments, for example, "Everything": "Все"
        /// </summary>
        public static string TriageReportInfo { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TriageReportInfo"); } }

        /// <summary>
        /// The text is fetched on every read rather than cached here, so a reader gets the string
        /// for whatever language is current at that moment. The key string must match the resource
        /// entry exactly; renaming the property does not change the key.
        /// </summary>
        public static string CaseCreated { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CaseCreated"); } }

        /// <summary>
        /// This is the header for the field containing information about minimum password age.
        /// </summary>
        public static string MinPswDays { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MinPswDays"); } }

        /// <summary>
        /// This is the header for the field containing information about maximum password age.
        /// </summary>
        public static string MaxPswDays { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MaxPswDays"); } }

        /// <summary>
        /// This is the header for the field containing information about the password expiration warning period.
        /// </summary>
        public static string WarningPswDays { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WarningPswDays"); } }

        /// <summary>
        /// This is the header for the field containing information about the password inactivity period.
        /// </summary>
        public static string InactivePswDays { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InactivePswDays"); } }

        /// <summary>
        /// This is the header for the field containing Group Identifier.
        /// </summary>
        public static string GroupIdentifier { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GroupIdentifier"); } }

        /// <summary>
        /// This is the "go to first element" button tooltip displayed when group action is being selected by the user
        /// </summary>
        public static string FirstItem { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FirstItem"); } }

        /// <summary>
        /// This is the "go to previous element" button tooltip displayed when group action is being selected by the user
        /// </summary>
        public static string PreviousItem { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PreviousItem"); } }

        /// <summary>
        /// This is the "go to next element" button when group action is being selected by the user
        /// </summary>
        public static string NextItem { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NextItem"); } }

        /// <summary>
        /// This is the "go to last element" button when group action is being selected by the user
        /// </summary>
        public static string LastItem { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastItem"); } }

        /// <summary>
        /// This is a label of a button that is used to remove currently selected listing item from the collection of selected listing items
        /// </summary>
        public static string DeleteSelectedItem { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeleteSelectedItem"); } }

        /// <summary>
        /// This is the title of an interactivity element that lets the user set wifi key decryption options
        /// </summary>
        public static string SetWifiKeyDecryptionOptions { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SetWifiKeyDecryptionOptions"); } }

        /// <summary>
        /// This is a label of a file system element in interactivity element that lets the user select location of security rear file on the local file system
        /// </summary>
        public static string SelectSecurityHiveFile { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectSecurityHiveFile"); } }

        /// <summary>
        /// This is a window title of a file open dialog that lets the user select location of security rear file on the local file system
        /// </summary>
        public static string SelectSecurityHiveFileTitle { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectSecurityHiveFileTitle"); } }

        /// <summary>
        /// This is a hint displayed in a textbox next to a file system element in interactivity element that lets the user select location of security rear file on the local file system
        /// </summary>
        public static string SecurityHiveFileHint { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SecurityHiveFileHint"); } }

        /// <summary>
        /// This is a label of a file system element in interactivity element that lets the user select location of system rear file on the local file system
        /// </summary>
        public static string SelectSystemHiveFile { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectSystemHiveFile"); } }

        /// <summary>
        /// This is a window title of a file open dialog that lets the user select location of system rear file on the local file system
        /// </summary>
        public static string SelectSystemHiveFileTitle { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectSystemHiveFileTitle"); } }

        /// <summary>
        /// This is a hint displayed in a textbox next to a file system element in interactivity element that lets the user select location of system rear file on the local file system
        /// </summary>
        public static string SystemHiveFileHint { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SystemHiveFileHint"); } }

        /// <summary>
        /// This is a descriptin displayed next to wireless key containter egment in interactivity element that lets the user set wifi key decryption options
        /// </summary>
        public static string WirelessKeyDescription { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WirelessKeyDescription"); } }

        /// <summary>
        /// This is a header for display of password algorithm in wirless oasswords key container
        /// </summary>
        public static string Algorithm { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Algorithm"); } }

        /// <summary>
        /// This is a header for display of password algorithm in wirless passwords key container
        /// </summary>
        public static string Salt { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Salt"); } }

        /// <summary>
        /// This is a header for display of password status in wirless passwords key container
        /// </summary>
        public static string PwdStatus { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PwdStatus"); } }

        /// <summary>
        /// This is a description for password status that means password is not applicable for this key container
        /// </summary>
        public static string PwdNotApplicable { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PwdNotApplicable"); } }

        /// <summary>
        /// This is a description for password status that means password is set to block external password decryption
        /// </summary>
        public static string PwdBlocked { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PwdBlocked"); } }

        /// <summary>
        /// This is a description for password status that means password contains valid value
        /// </summary>
        public static string PwdValid { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PwdValid"); } }

        /// <summary>
        /// This is a description for password status that means password contains an emplty value
        /// </summary>
        public static string PwdEmpty { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PwdEmpty"); } }

        /// <summary>
        /// Looked up by the key "Properties_Terms_Product" on every read, so the text follows the
        /// current language. Nothing in this class caches or transforms the returned value.
        /// </summary>
        public static string Product { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Product"); } }

        /// <summary>
        /// Same pattern as Product. The resource key is the only link to the translated text, so it
        /// must stay in step with the resource files.
        /// </summary>
        public static string Manufacturer { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Manufacturer"); } }

        /// <summary>
        /// This is the title of the window where user can enter key for Facebook
        /// </summary>
        public static string SetFacebookKey { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SetFacebookKey"); } }

        /// <summary>
        /// This is description for the Facebook key
        /// </summary>
        public static string EnterFacebookKey { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterFacebookKey"); } }

        /// <summary>
        /// This is the title of the window where user can selecet both of his Facebook DB files
        /// </summary>
        public static string SetFacebookFileKeyPaths { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SetFacebookFileKeyPaths"); } }

        /// <summary>
        /// This is description for the window where user can selecet both of his Facebook DB files
        /// </summary>
        public static string EnterFacebookKeyFileKeyPaths { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterFacebookKeyFileKeyPaths"); } }

        /// <summary>
        /// DE: Underscore, FR: Soulignée
        /// </summary>
        public static string FontUnderscore { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Font_Underscore"); } }

        /// <summary>
        /// DE: Schriftgröße, FR: Taille de la Police
        /// </summary>
        public static string FontSizeUnderscore { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FontSize_Underscore"); } }

        /// <summary>
        /// DE: F
        /// </summary>
        public static string BoldUnderscore { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Bold_Underscore"); } }

        /// <summary>
        /// DE: K, FR: I
        /// </summary>
        public static string ItalicUnderscore { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Italic_Underscore"); } }

        /// <summary>
        /// DE: U, FR: S
        /// </summary>
        public static string UnderlineUnderscore { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Underline_Underscore"); } }

        /// <summary>
        /// DE: D, FR: Ba
        /// </summary>
        public static string StrikeoutUnderscore { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Strikeout_Underscore"); } }

        /// <summary>
        /// This string will be show to the user when iCloud backup page is opened
        /// </summary>
        public static string SelectICloudBackupTitle { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectICloudBackupTitle"); } }

        /// <summary>
        /// This string will be show to the user when iCloud backup page is opened
        /// </summary>
        public static string SelectICloudBackupText { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectICloudBackupText"); } }

        /// <summary>
        /// This True sentence will be displayed to user when iCloud backup found
        /// </summary>
        public static string TotalSize { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TotalSize"); } }

        /// <summary>
        /// This string will be shown in case when backup type is device snapshots
        /// </summary>
        public static string DeviceSnapshots { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeviceSnapshots"); } }

        /// <summary>
        /// This string is about to show up in backup records. Relationg to the body in backup columns when backup table row contains action, which the user did
        /// </summary>
        public static string Command { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Command"); } }

        /// <summary>
        /// Command history which is done in MAC OS terminal
        /// </summary>
        public static string BashHistory { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BashHistory"); } }

        /// <summary>
        /// This string will be displayed when license doesn't have access to iCloud backups feature
        /// </summary>
        public static string YourLicenseDoesntIncludeICloudBackupsFeature { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_YourLicenseDoesntIncludeICloudBackupsFeature"); } }

        /// <summary>
        /// This string will be displayed when iCloud backups feature is not available on this system
        /// </summary>
        public static string ICloudBackupsFeatureIsNotAvailable { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ICloudBackupsFeatureIsNotAvailable"); } }

        /// <summary>
        /// This is part of a full sentence that reads: Last Exception -700+ (X). Failed Request Code: X [Port: X]
        /// </summary>
        public static string FailedRequestCode { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FailedRequestCode"); } }

        /// <summary>
        /// Used in Android Acquisition pane. Localized string for the column in the application table that ahows the number of catching system packages
        /// </summary>
        public static string InstalledPackages { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InstalledPackages"); } }

        /// <summary>
        /// This is the text displayed as a clickable link that goes to the page on Fennetor website where a list of features introduced in the present version of the applocation is to be displayed.
        /// </summary>
        public static string WhatsNewLinkText { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WhatsNewLinkText"); } }

        /// <summary>
        /// This will be logged with file name as an argument during hash calculation for this file
        /// </summary>
        public static string CopyingFileX { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyingFileX"); } }

        /// <summary>
        /// This will be logged with file name as an argument during hash calculation for this file
        /// </summary>
        public static string RemovingFileX { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RemovingFileX"); } }

        /// <summary>
        /// This will be logged with file name as an argument during hash calculation for this file
        /// </summary>
        public static string MovingFileX { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MovingFileX"); } }

        /// <summary>
        /// This will be logged with file name as an argument during hash calculation for this file
        /// </summary>
        public static string ReceivingFileX { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReceivingFileX"); } }

        /// <summary>
        /// This will be logged with file name as an argument during hash calculation for this file
        /// </summary>
        public static string SendingFileX { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SendingFileX"); } }

        /// <summary>
        /// This is the message in a notification dialog that tells that a notification has been sent to Android device(s).
        /// </summary>
        public static string NotificationHasBeenSentToDevices { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotificationHasBeenSentToDevices"); } }

        /// <summary>
        /// This is the title of a notification dialog that tells that a notification has been sent to Android device(s).
        /// </summary>
        public static string NotificationHasBeenSentToDevicesTitle { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotificationHasBeenSentToDevicesTitle"); } }

        /// <summary>
        /// This is the title of the message that tells that the user needs a rooted device for a successful logical acquisition of the device.
        /// </summary>
        public static string DeviceNotRootedTitle { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeviceNotRootedTitle"); } }

        /// <summary>
        /// This is the description of the message that tells that the user needs a rooted device for a successful logical acquisition of the device.
        /// </summary>
        public static string DeviceNotRootedDescription { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeviceNotRootedDescription"); } }

        /// <summary>
        /// This string is displayed while watching a progress of the device root check.
        /// </summary>
        public static string CheckingRoot { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CheckingRoot"); } }

        /// <summary>
        /// This is a term used for the entire action/feature, which can be used separately, but must be translated exactly as it is in this silo: Password bruteforce
        /// </summary>
        public static string BruteForcePassword { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BruteForcePassword"); } }

        /// <summary>
        /// Looked up on every read under "Properties_Terms_LoginStatus". Renaming the property is
        /// safe as long as the key string is left unchanged.
        /// </summary>
        public static string LoginStatus { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LoginStatus"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_ProcessIdentifier". The key, not the property
        /// name, selects the translation.
        /// </summary>
        public static string ProcessIdentifier { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProcessIdentifier"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_TtyDeviceName". The key string must match the
        /// resource entry exactly.
        /// </summary>
        public static string TtyDeviceName { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TtyDeviceName"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_TerminalNameSuffix". Any trimming or
        /// concatenation of this text is left to the caller; this getter returns the resource as
        /// stored.
        /// </summary>
        public static string TerminalNameSuffix { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TerminalNameSuffix"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_PathShouldBeNotEmpty". This getter only
        /// supplies the text; it performs no check on any path itself.
        /// </summary>
        public static string PathShouldBeNotEmpty { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PathShouldBeNotEmpty"); } }

        /// <summary>
        /// The trailing X matches other terms here, such as CopyingFileX, whose descriptions say an
        /// argument is supplied. The caller does any formatting, because this getter returns the
        /// raw resource text.
        /// </summary>
        public static string YourLicenseDoesNotIncludeModuleX { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_YourLicenseDoesNotIncludeModuleX"); } }

        /// <summary>
        /// This is a status string displayed to the user when the packet reading has been reached.
        /// </summary>
        public static string ReadingTableData { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingTableData"); } }

        /// <summary>
        /// This is the term one uses when connecting to the local machine.
        /// </summary>
        public static string ThisComputer { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ThisComputer"); } }

        /// <summary>
        /// This is a status string displayed to the user when the parsed packets freelist.
        /// </summary>
        public static string ReadingFreelistStructure { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingFreelistStructure"); } }

        /// <summary>
        /// This is a term denoting that the acction must be performed when the user wants to connect to a database.
        /// </summary>
        public static string LogIn { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LogIn"); } }

        /// <summary>
        /// This is a term denoting that the acction must be performed when the user wants to disconnect to a database.
        /// </summary>
        public static string LogOut { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LogOut"); } }

        /// <summary>
        /// This is a message that will be displayed in case the credentials entered by the user are insufficient to initiate EC's work.
        /// </summary>
        public static string FailedLogin { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FailedLogin"); } }

        /// <summary>
        /// This is the name of the filter of files on local drive that are whitelisted either via hashset file or via API. Must be named exactly as in locale file, since the app code uses this filter by ID, but not by name.
        /// </summary>
        public static string HashSetWhitelistFilterName { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HashSetWhitelistFilterName"); } }

        /// <summary>
        /// This is the name of the filter of files on local drive that are blacklisted either via hashset file or via API. Must be named exactly as in locale file, since the app code uses this filter by ID, but not by name.
        /// </summary>
        public static string HashSetBlacklistFilterName { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HashSetBlacklistFilterName"); } }

        /// <summary>
        /// The resource key has an underscore before "Colon" ("KeychainKey_Colon") while the
        /// property name does not. The key string, not the property name, must match the resource
        /// entry.
        /// </summary>
        public static string KeychainKeyColon { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_KeychainKey_Colon"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_IsBlocked". The text follows the language that
        /// is current when the property is read.
        /// </summary>
        public static string IsBlocked { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsBlocked"); } }

        /// <summary>
        /// This is the label denoting that one must select a device which one would like to analyze.
        /// </summary>
        public static string SelectDeviceToAcquire { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectDeviceToAcquire"); } }

        /// <summary>
        /// This is a message that tells that the user needs to install Passware Kit Forensic to get passwords from keychains in logical acquisition.
        /// </summary>
        public static string PasswareNotInstalledMessage0 { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PasswareNotInstalledMessage0"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_OpeningFileBrowser". Like the other terms, the
        /// value is not cached, so a language change shows on the next read.
        /// </summary>
        public static string OpeningFileBrowser { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpeningFileBrowser"); } }

        /// <summary>
        /// Used when creating a Geolocation report
        /// </summary>
        public static string Map { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Map"); } }

        /// <summary>
        /// This is a report title in geolocation trails, provided to identify the device from which the reported trail was parsed.
        /// </summary>
        public static string TargetGeolocation { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TargetGeolocation"); } }

        /// <summary>
        /// This is the property of the DetailedArtifact which acts as a HeaderKey and denotes the name of a geolocation trail.
        /// </summary>
        public static string TrailName { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TrailName"); } }

        /// <summary>
        /// This is the property of the DetailedArtifact which acts as a HeaderKey and denotes the description of a geolocation trail.
        /// </summary>
        public static string TrailDescription { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TrailDescription"); } }

        /// <summary>
        /// This is the property of the DetailedArtifact which acts as a HeaderKey and denotes the target of a geolocation trail.
        /// </summary>
        public static string Target { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Target"); } }

        /// <summary>
        /// The terms from here to the end of the class are looked up on every read from keys that
        /// match their property names. Each key must stay identical to its resource entry.
        /// </summary>
        public static string AverageSpeed { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AverageSpeed"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_Calories". This getter supplies only the text;
        /// any number shown next to it comes from the caller.
        /// </summary>
        public static string Calories { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Calories"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_ElevationGain". The key must match the resource
        /// entry exactly.
        /// </summary>
        public static string ElevationGain { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ElevationGain"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_ElevationLoss". The key must match the resource
        /// entry exactly.
        /// </summary>
        public static string ElevationLoss { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ElevationLoss"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_Activity". The key must match the resource
        /// entry exactly.
        /// </summary>
        public static string Activity { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Activity"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_Backpacking". The key must match the resource
        /// entry exactly.
        /// </summary>
        public static string Backpacking { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Backpacking"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_BikeTouring". The key must match the resource
        /// entry exactly.
        /// </summary>
        public static string BikeTouring { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BikeTouring"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_BirdWatching". The key must match the resource
        /// entry exactly.
        /// </summary>
        public static string BirdWatching { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BirdWatching"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_Camping". The key must match the resource entry
        /// exactly.
        /// </summary>
        public static string Camping { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Camping"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_Canoeing". The key must match the resource
        /// entry exactly.
        /// </summary>
        public static string Canoeing { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Canoeing"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_CrossCountrySkiing". The key must match the
        /// resource entry exactly.
        /// </summary>
        public static string CrossCountrySkiing { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CrossCountrySkiing"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_Fishing". The key must match the resource entry
        /// exactly.
        /// </summary>
        public static string Fishing { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Fishing"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_FlyFishing". The key is separate from Fishing,
        /// so each has its own translation.
        /// </summary>
        public static string FlyFishing { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FlyFishing"); } }

        /// <summary>
        /// Resolved per read from "Properties_Terms_Geocaching". The key must match the resource
        /// entry exactly.
        /// </summary>
        public static string Geocaching { get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Geocaching"); } }
    }
}

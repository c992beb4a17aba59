namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    using System;
    
    
    /// <summary>
    ///   Represents the class used to provide locale-specific text for properties.
    /// </summary>
    public static partial class PropertiesTerms
    {
        public static string SpdConnectDeviceInstruction
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SpdConnectDeviceInstruction");
            }
        }

        public static String SpdConnectDeviceSubTitle
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SpdConnectDeviceSubTitle");
            }
        }

        public static String SpdConnectDeviceTitle
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SpdConnectDeviceTitle");
            }
        }

        public static String KirinConnectDeviceTitle
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_KirinConnectDeviceTitle");
            }
        }

        public static string SearchEngineLogs
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchEngineLogs");
            }
        }

        public static String EnterPasscodeToContinue
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterPasscodeToContinue");
            }
        }

        public static string CreateMtpMobileBackupFor0
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateMtpMobileBackupFor0");
            }
        }

        public static string CreatingMtpMobileBackupFor0
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingMtpMobileBackupFor0");
            }
        }

        public static String CrashReportsCreateBackupFor0
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CrashReportsCreateBackupFor0");
            }
        }

        public static String CrashReportsCreatingBackupFor0
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CrashReportsCreatingBackupFor0");
            }
        }

        public static String InitializingSearchEngine
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InitializingSearchEngine");
            }
        }

        public static String DownloadingData
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DownloadingData");
            }
        }

        public static String TargetFileSize
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TargetFileSize");
            }
        }

        public static String EmbeddedFileNames
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EmbeddedFileNames");
            }
        }

        public static String HasEmbeddedFiles
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HasEmbeddedFiles");
            }
        }

        public static string NoEmbeddedFiles
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoEmbeddedFiles");
            }
        }

        public static string LanguageFrom
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LanguageFrom");
            }
        }

        public static string LanguageTo
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LanguageTo");
            }
        }

        public static string PhraseInput
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PhraseInput");
            }
        }

        public static string PhraseOutput
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PhraseOutput");
            }
        }

        public static string ReadingTranslations
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingTranslations");
            }
        }

        public static string Translations
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Translations");
            }
        }

        public static string TargetFileAccessTimeUtc
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TargetFileAccessTimeUtc");
            }
        }

        public static string TargetFileCreationTimeUtc
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TargetFileCreationTimeUtc");
            }
        }

        public static String TargetFileModificationTimeUtc
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TargetFileModificationTimeUtc");
            }
        }

        public static String VolumeLabel
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VolumeLabel");
            }
        }

        public static string DescriptorBlacklistType
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DescriptorBlacklistType");
            }
        }

        public static string DescriptorWhitelistType
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DescriptorWhitelistType");
            }
        }
        public static string TransferringDataToClient
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TransferringDataToClient");
            }
        }

        public static string ApplicationFocusCounterDescription
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ApplicationFocusCounterDescription");
            }
        }

        public static String ApplicationFocusTimeDescription
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ApplicationFocusTimeDescription");
            }
        }

        public static String SecurityChannel
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SecurityChannel");
            }
        }

        public static String HomeScreen
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HomeScreen");
            }
        }

        public static String AccountName
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AccountName");
            }
        }

        public static String AccountDomain
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AccountDomain");
            }
        }

        public static String SourceNetworkAddress
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SourceNetworkAddress");
            }
        }

        public static String SourcePort
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SourcePort");
            }
        }

        public static String WebBrowser
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WebBrowser");
            }
        }

        public static String SelectFile
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectFile");
            }
        }

        public static String OpenFileButtonText
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("OpenFileButtonText");
            }
        }

        public static String SavedToDb
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SavedToDb");
            }
        }

        public static String WaitingForServerResponse
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("WaitingForServerResponse");
            }
        }

        public static String AlbumProperty
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AlbumProperty");
            }
        }

        public static String ConductorProperty
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConductorProperty");
            }
        }

        public static string DateTaggedProperty
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DateTaggedProperty");
            }
        }

        public static String FirstAlbumArtistProperty
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FirstAlbumArtistProperty");
            }
        }

        public static String FirstComposerProperty
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FirstComposerProperty");
            }
        }

        public static String FirstGenreProperty
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FirstGenreProperty");
            }
        }

        public static String FirstPerformerProperty
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FirstPerformerProperty");
            }
        }

        public static String JoinedAlbumArtistsProperty
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_JoinedAlbumArtistsProperty");
            }
        }

        public static String JoinedComposersProperty
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_JoinedComposersProperty");
            }
        }

        public static string JoinedGenresProperty
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_JoinedGenresProperty");
            }
        }

        public static String JoinedPerformersProperty
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_JoinedPerformersProperty");
            }
        }

        public static string LyricsProperty
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LyricsProperty");
            }
        }

        public static String PublisherProperty
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PublisherProperty");
            }
        }

        public static String SubtitleProperty
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SubtitleProperty");
            }
        }

        public static String YearProperty
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_YearProperty");
            }
        }

        public static String ClearFilter
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ClearFilter");
            }
        }

        public static String AddRemoveFilters
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AddRemoveFilters");
            }
        }

        public static String MapsView
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MapsView");
            }
        }

        public static string SupportExpired
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportExpired");
            }
        }

        public static string ExpiresSoon
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExpiresSoon");
            }
        }

        public static string RenewYourSupport
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RenewYourSupport");
            }
        }

        public static string NeedMoreInfo
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NeedMoreInfo");
            }
        }

        public static string NeedMoreInfoUnderscore
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NeedMoreInfo_Underscore");
            }
        }

        public static string Report
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Report");
            }
        }

        public static string BirthDate
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BirthDate");
            }
        }

        public static string Address
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Address");
            }
        }

        public static string StartRemoteAcquisitionServer
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StartRemoteAcquisitionServer");
            }
        }

        public static string ShowProperties
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowProperties");
            }
        }

        public static string TravelTime
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TravelTime");
            }
        }

        public static string RegularExpressionFromFile
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RegularExpressionFromFile");
            }
        }

        public static string SearchingForKeywordsFromFileAsRegex0
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingForKeywordsFromFileAsRegex0");
            }
        }

        public static string EventLevelSuccess
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EventLevelSuccess");
            }
        }

        public static string EventLevelCritical
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EventLevelCritical");
            }
        }

        public static string Export
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Export");
            }
        }

        public static string EventLevelInformation
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EventLevelInformation");
            }
        }

        public static string EventLevelVerbose
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EventLevelVerbose");
            }
        }

        public static string EventLevelSuccessAudit
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EventLevelSuccessAudit");
            }
        }

        public static string EventLevelFailureAudit
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EventLevelFailureAudit");
            }
        }

        public static string LoadingDataForBerExport
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LoadingDataForBerExport");
            }
        }

        public static string AscendingSort
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AscendingSort");
            }
        }

        public static string DescendingSort
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DescendingSort");
            }
        }

        public static string ExpiredMessageBoxTitle
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExpiredMessageBoxTitle");
            }
        }

        public static string ExpiredMessageBoxMessage
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExpiredMessageBoxMessage");
            }
        }

        public static string BecWasKilledTitle
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BecWasKilledTitle");
            }
        }

        public static string BecWasKilledMessage
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BecWasKilledMessage");
            }
        }

        public static string FlightsClimb
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FlightsClimb");
            }
        }

        public static string OneWayUpgradeTitle
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OneWayUpgradeTitle");
            }
        }

        public static string OneWayUpgradeMsgFormat0
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OneWayUpgradeMsgFormat0");
            }
        }

        public static string OpeningCase
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpeningCase");
            }
        }

        public static string ClosingProduct
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ClosingProduct");
            }
        }

        public static string Height
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Height");
            }
        }

        public static string Weight
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Weight");
            }
        }

        public static string WiFiIn
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WiFiIn");
            }
        }

        public static string WiFiOut
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WiFiOut");
            }
        }

        public static string WWANIn
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WWANIn");
            }
        }

        public static String WWANOut
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WWANOut");
            }
        }

        public static String WouldYouLikeToExit
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WouldYouLikeToExit");
            }
        }

        public static String ExitQuestionMark
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExitQuestionMark");
            }
        }

        public static string CheckUpdatesAutomatically
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CheckUpdatesAutomatically");
            }
        }

        public static string UpdateAvailable
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UpdateAvailable");
            }
        }

        public static string Checkm8FeatureIsNotAvailable
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Checkm8FeatureIsNotAvailable");
            }
        }

        public static string YourLicenseDoesntIncludeCheckm8Feature
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_YourLicenseDoesntIncludeCheckm8Feature");
            }
        }

        public static string TrialDoesntIncludeCheckm8Feature
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TrialDoesntIncludeCheckm8Feature");
            }
        }

        public static string TrialDoesntIncludeAcquisitionForJailBrokenDevices
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TrialDoesntIncludeAcquisitionForJailBrokenDevices");
            }
        }

        public static string TrialDoesntIncludeThisAcquisitionMethod
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TrialDoesntIncludeThisAcquisitionMethod");
            }
        }

        public static string AcquisitionMethodIsNotAvailable
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquisitionMethodIsNotAvailable");
            }
        }

        public static string JailBrokenDevicesAcquisitionMethodIsNotAvailable
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_JailBrokenDevicesAcquisitionMethodIsNotAvailable");
            }
        }

        public static string Operator
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Operator");
            }
        }

        public static string NetworkPhoneNumber
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NetworkPhoneNumber");
            }
        }

        public static string NetworkICCID
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NetworkICCID");
            }
        }

        public static string BackupComputerName
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BackupComputerName");
            }
        }

        public static string BackupComputerType
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BackupComputerType");
            }
        }

        public static string BuildVersion
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BuildVersion");
            }
        }

        public static string ChangeNumberReport
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ChangeNumberReport");
            }
        }

        public static string CellularConfiguration
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CellularConfiguration");
            }
        }

        public static string UsageStatistics
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UsageStatistics");
            }
        }

        public static string DeviceNotJailbroken
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeviceNotJailbroken");
            }
        }

        public static string ICloudLibrariesFixPermissionsRequest0
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ICloudLibrariesFixPermissionsRequest0");
            }
        }

        public static string Proceed
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Proceed");
            }
        }

        public static string DirectoryInsufficientAccess
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DirectoryInsufficientAccess");
            }
        }

        public static string ThisMethodOnlyWorkForJailbrokenDevices
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ThisMethodOnlyWorkForJailbrokenDevices");
            }
        }

        public static string passcodePasscodeType
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_passcode_PasscodeType");
            }
        }

        public static string fingerprintMainenabled
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_fingerprintMain_enabled");
            }
        }

        public static string passcodeNumPasscodeEntered
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_passcode_NumPasscodeEntered");
            }
        }

        public static string passcodeNumPasscodeFailed
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_passcode_NumPasscodeFailed");
            }
        }

        public static string fingerprintMaintemplateCount
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_fingerprintMain_templateCount");
            }
        }

        public static string fingerprintenrollattempts
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_fingerprint_enroll_attempts");
            }
        }

        public static string fingerprintenrollpopuptooLittleMoves
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_fingerprint_enroll_popup_tooLittleMoves");
            }
        }

        public static string fingerprintunlockbioLockouts
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_fingerprint_unlock_bioLockouts");
            }
        }

        public static string fingerprintcountimagesForProcessing
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_fingerprint_countimagesForProcessing");
            }
        }

        public static string fingerprintmatchautonomousAttempts
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_fingerprint_match_autonomousAttempts");
            }
        }

        public static string fingerprintmatchattempts
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_fingerprint_match_attempts");
            }
        }

        public static string unlocktouchesTouchIDNotAllowed
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_unlock_touchesTouchIDNotAllowed");
            }
        }

        public static string unlockunlocksByFinger0Fail
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_unlock_unlocksByFinger0Fail");
            }
        }

        public static string unlockunlocksByFinger1Fail
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_unlock_unlocksByFinger1Fail");
            }
        }

        public static string unlockunlocksByFinger2Fails
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_unlock_unlocksByFinger2Fails");
            }
        }

        public static string unlockunlocksByFinger3Fail
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_unlock_unlocksByFinger3Fail");
            }
        }

        public static string unlockunlocksByFinger4Fail
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_unlock_unlocksByFinger4Fail");
            }
        }

        public static string unlockunlocksCanceled0Fail
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_unlock_unlocksCanceled0Fail");
            }
        }

        public static string unlockunlocksCanceled1Fail
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_unlock_unlocksCanceled1Fail");
            }
        }

        public static string unlockunlocksCanceled2Fail
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_unlock_unlocksCanceled2Fail");
            }
        }

        public static string unlockunlocksCanceled3Fail
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_unlock_unlocksCanceled3Fail");
            }
        }

        public static string unlockunlocksCanceled4Fail
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_unlock_unlocksCanceled4Fail");
            }
        }

        public static String SixDigit
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SixDigit");
            }
        }

        public static String NoPasscode
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoPasscode");
            }
        }

        public static String FourDigit
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FourDigit");
            }
        }

        public static String CustomAlphanumeric
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CustomAlphanumeric");
            }
        }

        public static String CustomNumeric
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CustomNumeric");
            }
        }

        public static string CalculatingHashValues
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CalculatingHashValues");
            }
        }

        public static string CalculatingHashValuesFor0
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CalculatingHashValuesFor0");
            }
        }

        public static string CommunicationThreshold
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CommunicationThreshold");
            }
        }

        public static String Checkm8RequireWin10
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Checkm8RequireWin10");
            }
        }

        public static String CantUnpackLicense
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CantUnpackLicense");
            }
        }

        public static string DfuHelpIphone56
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DfuHelpIphone56");
            }
        }

        public static string DfuHelpIphone7
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DfuHelpIphone7");
            }
        }

        public static string DfuHelpIphone8X
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DfuHelpIphone8X");
            }
        }

        public static string DfuHelpIphone56ios134
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DfuHelpIphone56ios134");
            }
        }

        public static string DfuHelpIphone78ios134
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DfuHelpIphone78ios134");
            }
        }

        public static string ResetToDefault
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ResetToDefault");
            }
        }

        public static string ConfirmResetToDefault
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConfirmResetToDefault");
            }
        }

        public static string ConfirmResetToDefaultMsg
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConfirmResetToDefaultMsg");
            }
        }

        public static String Service
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Service");
            }
        }

        public static String IsPorn
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsPorn");
            }
        }

        public static String TextDataType
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TextDataType");
            }
        }

        public static String ShowNestedDatasources
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowNestedDatasources");
            }
        }

        public static String HideNestedDatasources
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HideNestedDatasources");
            }
        }

        public static String NestedDatasourcesAreHidden
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NestedDatasourcesAreHidden");
            }
        }

        public static String ZoomSmaller
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ZoomSmaller");
            }
        }

        public static String ZoomMiddle
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ZoomMiddle");
            }
        }

        public static String ZoomBigger
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ZoomBigger");
            }
        }

        public static string DemoModePleasePurchaseLicense
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DemoModePleasePurchaseLicense");
            }
        }

        public static String ITunesUnavailable
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ITunesUnavailable");
            }
        }

        public static string FatalError
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FatalError");
            }
        }

        public static string FatalError2
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FatalError2");
            }
        }

        public static string FatalError3
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FatalError3");
            }
        }

        public static string RecoverableError
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecoverableError");
            }
        }

        public static string RecoverableError2
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecoverableError2");
            }
        }

        public static string RecoverableError3
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecoverableError3");
            }
        }

        public static string RecoverableError4
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecoverableError4");
            }
        }

        public static String LogFilesX
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LogFilesX");
            }
        }

        public static string ViewImplShowErrorFormbtSaveText
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("View_Impl_ShowErrorForm_btSave_Text");
            }
        }

        public static string ViewImplShowErrorFormbtSendText
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("View_Impl_ShowErrorForm_btSend_Text");
            }
        }

        public static string ViewImplShowErrorFormbtDetailsText
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("View_Impl_ShowErrorForm_btDetails_Text");
            }
        }

        public static string Copy
        {
	        get
	        {
	            return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Copy");
	        }
	    }

        public static string PrivilegedServiceCall
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PrivilegedServiceCall");
            }
        }

        public static string Add
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Add");
            }
        }

        public static string Back
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Back");
            }
        }

        public static string BlurPorn
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BlurPorn");
            }
        }

        public static string Cancel
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Cancel");
            }
        }
    }
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///   Represents class that gets strings with id from AppleAcquisitionMethodSelectionPage.resx
    /// </summary>
    public static class AppleAcquisitionMethodSelectionPage {
        
        public static string AppleIdNeededText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AppleAcquisitionMethodSelectionPage_lbAppleIdNeeded_Text");
            }
        }
        
        public static string IOSnotSupprotedText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AppleAcquisitionMethodSelectionPage_lbIOSnotSupproted_Text");
            }
        }
        
        public static string AgentBackupInfoText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AppleAcquisitionMethodSelectionPage_lbAgentBackupInfo_Text");
            }
        }
        
        public static string LockdownFileVerificationNeededText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AppleAcquisitionMethodSelectionPage_lbLockdownFileVerificationNeeded_Text");
            }
        }
        
        public static string SshBackupInfoText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AppleAcquisitionMethodSelectionPage_lbSshBackupInfo_Text");
            }
        }
        
        public static string ITunesBackupInfoText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AppleAcquisitionMethodSelectionPage_lbITunesBackupInfo_Text");
            }
        }
        
        public static string SshBackupText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AppleAcquisitionMethodSelectionPage_rbSshBackup_Text");
            }
        }
        
        public static string DeviceNotFoundText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AppleAcquisitionMethodSelectionPage_lbDeviceNotFound_Text");
            }
        }
        
        public static string ConnectionFailedText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AppleAcquisitionMethodSelectionPage_lbConnectionFailed_Text");
            }
        }
    }
}

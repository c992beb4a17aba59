namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///   Represents class that gets strings with id from AndroidAcquisitionMethodSelectionPage.resx
    /// </summary>
    public static class AndroidAcquisitionMethodSelectionPage {
        
        public static string nVerifyRootStatusText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AndroidAcquisitionMethodSelectionPage_btnVerifyRootStatus_Text");
            }
        }
        
        public static string NoRootRightsInfoText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AndroidAcquisitionMethodSelectionPage_rbNoRootRightsInfo_Text");
            }
        }
        public static string nRequestADBAuthorizationText{
            get{
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AndroidAcquisitionMethodSelectionPage_btnRequestADBAuthorization_Text");
            }
        }
        public static string lAuthorizationNeededInfoText{
            get{
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AndroidAcquisitionMethodSelectionPage_lblAuthorizationNeededInfo_Text");
            }
        }
        public static string SwitchToOdinText{
            get{
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AndroidAcquisitionMethodSelectionPage_rbSwitchToOdin_Text");
            }
        }
        public static string lModeSwitchNeededInfoText{
            get{
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AndroidAcquisitionMethodSelectionPage_lblModeSwitchNeededInfo_Text");
            }
        }
        public static string lAgentBackupInfoText{
            get{
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AndroidAcquisitionMethodSelectionPage_lblAgentBackupInfo_Text");
            }
        }
        public static string lOdinRAMBackupInfoText{
            get{
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AndroidAcquisitionMethodSelectionPage_lblOdinRAMBackupInfo_Text");
            }
        }
        public static string lDDBackupInfoText{
            get{
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AndroidAcquisitionMethodSelectionPage_lblDDBackupInfo_Text");
            }
        }
        public static string ADBBackupIncludeAPKText{
            get{
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AndroidAcquisitionMethodSelectionPage_rbADBBackupIncludeAPK_Text");
            }
        }
        public static string ADBBackupIncludeSharedText{
            get{
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AndroidAcquisitionMethodSelectionPage_rbADBBackupIncludeShared_Text");
            }
        }
        public static string ADBBackupSimpleText{
            get{
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AndroidAcquisitionMethodSelectionPage_rbADBBackupSimple_Text");
            }
        }
        public static string lADBBackupInfoText{
            get{
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AndroidAcquisitionMethodSelectionPage_lblADBBackupInfo_Text");
            }
        }
        public static string MtpBackupText{
            get{
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AndroidAcquisitionMethodSelectionPage_rbMtpBackup_Text");
            }
        }
        public static string OdinRamImageText{
            get{
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AndroidAcquisitionMethodSelectionPage_rbOdinRamImage_Text");
            }
        }
        public static string lConnectionFailedText{
            get{
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_AndroidAcquisitionMethodSelectionPage_lblConnectionFailed_Text");
            }
        }
    }
}

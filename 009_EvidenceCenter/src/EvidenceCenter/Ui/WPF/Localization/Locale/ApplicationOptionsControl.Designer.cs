namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///   Represents class that gets strings with id from ApplicationOptionsControl.resx
    /// </summary>
    public static class ApplicationOptionsControl {
        
        public static string AppearanceText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_tpAppearance_Text");
            }
        }
        
        public static string DontBlurFacesOnPornText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_cbDontBlurFacesOnPorn_Text");
            }
        }
        
        public static string PornDetectionHeaderText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_gbPornDetection_HeaderText");
            }
        }
        
        public static string SkinRecognitionModeText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_lbSkinRecognitionMode_Text");
            }
        }
        
        public static string FaceRecognitionModeText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_lbFaceRecognitionMode_Text");
            }
        }
        
        public static string EnterApiKeyText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_lbEnterApiKey_Text");
            }
        }
        
        public static string glVirusTotalHelpText1 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_glVirusTotalHelp_Text1");
            }
        }
        
        public static string glVirusTotalHelpText2 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_glVirusTotalHelp_Text2");
            }
        }
        
        public static string glVirusTotalHelpText3 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_glVirusTotalHelp_Text3");
            }
        }
        
        public static string glVirusTotalHelpText4 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_glVirusTotalHelp_Text4");
            }
        }
        
        public static string glVirusTotalHelpText5 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_glVirusTotalHelp_Text5");
            }
        }
        
        public static string RemoteAcquisitionText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_tpRemoteAcquisition_Text");
            }
        }
        
        public static string SkipPicturesLessThanText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_SkipPicturesLessThan_Text");
            }
        }
        
        public static string BytesText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_Bytes_Text");
            }
        }
        
        public static string IsVirusTotalPremiumKey {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_cbIsVirusTotalPremiumKey");
            }
        }
        
        public static string UseVolatilityExecutableHint {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_UseVolatilityExecutableHint");
            }
        }
        
        public static string VolatilityFolderPathText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_VolatilityFolderPathText");
            }
        }
        
        public static string UseVolatilityCheck {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_UseVolatilityCheck");
            }
        }
        
        public static string VolatilityExeIsNotOk {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_VolatilityExeIsNotOk");
            }
        }
        
        public static string VolatilityExeIsOk {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_VolatilityExeIsOk");
            }
        }
        
        public static string VolatilityVersionIsWrong {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_VolatilityVersionIsWrong");
            }
        }
        
        public static string UseYaraScanner {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_UseYaraScanner");
            }
        }
        
        public static string UseSigma {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_UseSigma");
            }
        }
        
        public static string UseClamavExecutableHint {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_ApplicationOptionsControl_UseClamavExecutableHint");
            }
        }
    }
}

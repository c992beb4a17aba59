namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///   Represents class that gets strings with id from AuthenticationAndCapabilitiesOptionsControl.resx
    /// </summary>
    public static class AuthenticationAndCapabilitiesOptionsControl {
        
        public static string AuthenticationInfoText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Cloud_AuthenticationAndCapabilitiesOptionsControl_lbAuthenticationInfo_Text");
            }
        }
        
        public static string AcquisitionCloudAuthenticationPageTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Acquisition_Cloud_AuthenticationPageTitle");
            }
        }
        
        public static string AcquisitionCloudAuthenticationPageAppleIdString {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Acquisition_Cloud_AuthenticationPageAppleIdString");
            }
        }

        public static string AcquisitionCloudAuthenticationPagePhoneValidation {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Acquisition_Cloud_AuthenticationPagePhoneValidation");
            }
        }

        public static string AcquisitionCloudAuthenticationPagePhoneNonEmptyValidation {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Acquisition_Cloud_AuthenticationPagePhoneNonEmptyValidation");
            }
        }
        
        public static string AcquisitionCloudAuthenticationPageTokenValidation {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Acquisition_Cloud_AuthenticationPageTokenValidation");
            }
        }
        
        public static string AcquisitionCloudAuthenticationWaitingTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Acquisition_Cloud_AuthenticationWaitingTitle");
            }
        }
        
        public static string AcquisitionCloudAuthenticationResultPageTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Acquisition_Cloud_AuthenticationResultPageTitle");
            }
        }
        
        public static string AcquisitionCloudAuthenticationCopyTokenText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Acquisition_Cloud_AuthenticationCopyTokenText");
            }
        }

        public static string AcquisitionCloudGoogleCloudConsentScreen {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Acquisition_Cloud_GoogleCloudConsentScreen");
            }
        }

        public static string AcquisitionCloudGoogleAuthenticationSuccessful {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Acquisition_Cloud_GoogleAuthenticationSuccessful");
            }
        }

        public static string AcquisitionCloudAuthenticationPageEmailUsernameString {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Acquisition_Cloud_AuthenticationPageEmailUsernameString");
            }
        }
    }
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///   Represents class that gets strings with id from CloudTwoFactorAuthenticationView.resx
    /// </summary>
    public static class CloudTwoFactorAuthenticationView {
        
        public static string VerificationCodeHint {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Forms_CloudTwoFactorAuthenticationView_VerificationCodeHint");
            }
        }
        
        public static string CodeReceived {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Forms_CloudTwoFactorAuthenticationView_CodeReceived");
            }
        }
        
        public static string ConfirmCode {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Forms_CloudTwoFactorAuthenticationView_ConfirmCode");
            }
        }
        
        public static string RequestCode {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Forms_CloudTwoFactorAuthenticationView_RequestCode");
            }
        }
        
        public static string DisplayName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Forms_CloudTwoFactorAuthenticationView_DisplayName");
            }
        }
        
        public static string SmsCodeRequest {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Forms_CloudTwoFactorAuthenticationView_SmsCodeRequest");
            }
        }
        
        public static string SendingVerificationCode {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Forms_CloudTwoFactorAuthenticationView_SendingVerificationCode");
            }
        }
        
        public static string UnableToSendCode {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Forms_CloudTwoFactorAuthenticationView_UnableToSendCode");
            }
        }
        
        public static string EnterCorrectCode {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Forms_CloudTwoFactorAuthenticationView_EnterCorrectCode");
            }
        }
        
        public static string TrustedDeviceAuthentication {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Forms_CloudTwoFactorAuthenticationView_TrustedDeviceAuthentication");
            }
        }
        
        public static string SmsAuthentication {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Forms_CloudTwoFactorAuthenticationView_SmsAuthentication");
            }
        }
        
        public static string PrivacyConditionsUpdateNeeded {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Forms_CloudTwoFactorAuthenticationView_PrivacyConditionsUpdateNeeded");
            }
        }
        
        public static string PrivacyConditionsUpdateNeededForRequest {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Forms_CloudTwoFactorAuthenticationView_PrivacyConditionsUpdateNeededForRequest");
            }
        }
    }
}

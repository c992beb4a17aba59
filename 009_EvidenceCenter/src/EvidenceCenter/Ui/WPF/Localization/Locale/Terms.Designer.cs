namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    public static class Terms {
        public static string LicenseActivationWizardErrorMessageInvalidSerialNumber => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessageInvalidSerialNumber");
            
        public static string LicenseActivationWizardErrorMessagesKeyResourceExhaust => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesKeyResourceExhaust");
            
        public static string LicenseActivationWizardErrorMessagesSerialNumberBlocked => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesSerialNumberBlocked");
            
        public static string LicenseActivationWizardErrorMessagesAlreadyActivated => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesAlreadyActivated");
            
        public static string LicenseActivationWizardErrorMessagesInvalidVendor => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesInvalidVendor");
            
        public static string LicenseActivationWizardErrorMessagesInvalidProgramNumber => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesInvalidProgramNumber");
            
        public static string LicenseActivationWizardErrorMessagesSerialNumberLenWrong => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesSerialNumberLenWrong");
            
        public static string LicenseActivationWizardErrorMessagesInvalidArg => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesInvalidArg");
            
        public static string LicenseActivationWizardErrorMessagesInvalidFileFormat => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesInvalidFileFormat");
            
        public static string LicenseActivationWizardErrorMessagesInvalidSerialNumberStatus => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesInvalidSerialNumberStatus");
            
        public static string LicenseActivationWizardErrorMessagesSystemError => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesSystemError");
            
        public static string LicenseActivationWizardErrorMessagesGetPCNError => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesGetPCNError");
            
        public static string LicenseActivationWizardErrorMessagesInvalidBufferSize => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesInvalidBufferSize");
            
        public static string LicenseActivationWizardErrorMessagesActivationError => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesActivationError");
            
        public static string LicenseActivationWizardErrorMessagesInvalidVendorPassword => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesInvalidVendorPassword");
            
        public static string LicenseActivationWizardErrorMessagesGuardantDongleError => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesGuardantDongleError");
            
        public static string LicenseActivationWizardErrorMessagesTrialReactivationExpired => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesTrialReactivationExpired");
            
        public static string LicenseActivationWizardErrorMessagesCantOpenFile => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesCantOpenFile");
            
        public static string LicenseActivationWizardErrorMessagesNotEnoughtHardwareToBind => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesNotEnoughtHardwareToBind");
            
        public static string LicenseActivationWizardErrorMessagesWorkOnVMNotAllowed => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesWorkOnVMNotAllowed");
            
        public static string LicenseActivationWizardErrorMessagesDriverVersionTooLow => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesDriverVersionTooLow");
            
        public static string LicenseActivationWizardErrorMessagesActivationRequestFailed => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesActivationRequestFailed");
            
        public static string LicenseActivationWizardErrorMessagesActivationResponseFailed => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesActivationResponseFailed");
            
        public static string LicenseActivationWizardErrorMessagesActivationStatusNotFound => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesActivationStatusNotFound");
            
        public static string LicenseActivationWizardErrorMessagesActivationException => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesActivationException");
            
        public static string LicenseActivationWizardErrorMessagesInvalidCmdLineParameter => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesInvalidCmdLineParameter");
            
        public static string LicenseActivationWizardErrorMessagesErrorLoadLicenseIntermediateFile => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesErrorLoadLicenseIntermediateFile");
            
        public static string LicenseActivationWizardErrorMessagesSerialNumberIsNotSpecified => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesSerialNumberIsNotSpecified");
            
        public static string LicenseActivationWizardErrorMessagesErrorIniCurlLibrary => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesErrorIniCurlLibrary");
            
        public static string LicenseActivationWizardErrorMessagesErrorFileOperation => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesErrorFileOperation");
            
        public static string LicenseActivationWizardErrorMessagesLicenseFileNotFound => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesLicenseFileNotFound");
            
        public static string LicenseActivationWizardErrorMessagesExtractLicenseInfo => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesExtractLicenseInfo");
            
        public static string LicenseActivationWizardErrorMessagesInvalidLicenseFile => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesInvalidLicenseFile");
            
        public static string LicenseActivationWizardErrorMessagesInvalidLicenseDataFromResponse => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesInvalidLicenseDataFromResponse");
            
        public static string LicenseActivationWizardErrorMessagesDongleDoesNotExist => LocalizationHelper.GetLocalizedStringResource("Terms_LicenseActivationWizardErrorMessagesDongleDoesNotExist");
            
        public static string Step => LocalizationHelper.GetLocalizedStringResource("Terms_Step");
    }
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    public static class WaitForDiskWithFromServerFilePage {
        public static string ManualText2 => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_WaitForDiskWithFromServerFilePage_lbManual_Text2");
            
        public static string ManualText3 => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_WaitForDiskWithFromServerFilePage_lbManual_Text3");
            
        public static string ManualText4 => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_WaitForDiskWithFromServerFilePage_lbManual_Text4");
    }
}

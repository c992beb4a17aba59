namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///   Represents class that gets strings with id from AndroidWhatsAppCryptParametersForm.resx
    /// </summary>
    public static class AndroidWhatsAppCryptParametersForm {
        
        public static string Text {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_AndroidWhatsAppCryptParametersForm_$this_Text");
            }
        }
        
        public static string IKeyFilePathText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_AndroidWhatsAppCryptParametersForm_lbIKeyFilePath_Text");
            }
        }
    }
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///   Represents class that gets strings with id from AndroidWeChatParametersForm.resx
    /// </summary>
    public static class AndroidWeChatParametersForm {
        
        public static string ProfilePathMessageText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_AndroidWeChatParametersForm_lbProfilePathMessage_Text");
            }
        }
        
        public static string ImeiText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_AndroidWeChatParametersForm_lbImei_Text");
            }
        }
        
        public static string UinText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_AndroidWeChatParametersForm_lbUin_Text");
            }
        }
        
        public static string Text {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_AndroidWeChatParametersForm_$this_Text");
            }
        }
    }
}

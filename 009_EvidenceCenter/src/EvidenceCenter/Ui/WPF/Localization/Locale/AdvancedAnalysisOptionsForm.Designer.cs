namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///   Represents class that gets strings with id from AdvancedAnalysisOptionsForm.resx
    /// </summary>
    public static class AdvancedAnalysisOptionsForm {
        
        public static string RecycleBinText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Search_AdvancedAnalysisOptionsForm_cbRecycleBin_Text");
            }
        }
        
        public static string Text {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Search_AdvancedAnalysisOptionsForm_$this_Text");
            }
        }
        
        public static string UnallocatedText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Search_AdvancedAnalysisOptionsForm_cbUnallocated_Text");
            }
        }
    }
}

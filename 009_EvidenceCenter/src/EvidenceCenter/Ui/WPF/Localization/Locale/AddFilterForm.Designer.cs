namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///   Represents class that gets strings with id from WPF.Dashboard.AddFilterForm.toresx
    /// </summary>
    public static class AddFilterForm {
        
        public static string ViewFiltersPleaseSelectFilter {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Filters_PleaseSelectFilter");
            }
        }
        
        public static string ViewFiltersTextFilterHintText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Filters_TextFilter_HintText");
            }
        }
    }
}

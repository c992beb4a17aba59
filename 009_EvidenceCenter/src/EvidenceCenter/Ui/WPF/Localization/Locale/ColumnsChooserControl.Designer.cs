namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///   Represents class that gets strings with id from ColumnsChooserControl.resx
    /// </summary>
    public static class ColumnsChooserControl {
        
        public static string FilterText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_ItemList_ColumnsChooserControl_lbFilter_Text");
            }
        }
        
        public static string AvailableText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_ItemList_ColumnsChooserControl_lbAvailable_Text");
            }
        }
        
        public static string SelectedText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_ItemList_ColumnsChooserControl_lbSelected_Text");
            }
        }
    }
}

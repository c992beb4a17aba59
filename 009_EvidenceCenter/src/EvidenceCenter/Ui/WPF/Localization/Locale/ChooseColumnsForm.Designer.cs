namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///   Represents class that gets strings with id from ChooseColumnsForm.resx
    /// </summary>
    public static class ChooseColumnsForm {

        public static string Text {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_ItemList_ChooseColumnsForm_$this_Text");
            }
        }
    }
}

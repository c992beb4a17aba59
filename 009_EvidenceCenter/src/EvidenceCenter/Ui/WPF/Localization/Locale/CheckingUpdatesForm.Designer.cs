namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///   Represents class that gets strings with id from CheckingUpdatesForm.resx
    /// </summary>
    public static class CheckingUpdatesForm {
        
        public static string UpdatingText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_CheckingUpdatesForm_lbUpdating_Text");
            }
        }
        
        public static string Text {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_CheckingUpdatesForm_$this_Text");
            }
        }
    }
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///   Represents class that gets strings with id from ChromeWinParametersForm.resx
    /// </summary>
    public static class ChromeWinParametersForm {

        public static string TryUnderCurrentUserText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_ChromeWinParametersForm_cbTryUnderCurrentUser_Text");
            }
        }
    }
}

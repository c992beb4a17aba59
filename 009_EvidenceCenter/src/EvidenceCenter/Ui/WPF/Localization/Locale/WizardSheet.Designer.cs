namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    public static class WizardSheet {
        public static string finishButtonText => LocalizationHelper.GetLocalizedStringResource("WizardSheet_finishButton_Text");
    }
}

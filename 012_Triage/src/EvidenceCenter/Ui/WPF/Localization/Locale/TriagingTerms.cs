namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///   Represents class that gets the triage report's strings by their id.
    /// </summary>
    public static class TriagingTerms {
        public static string TargetFile {
            get { return LocalizationHelper.GetLocalizedStringResource("Triaging_Terms_TargetFile"); }
        }
    }
}

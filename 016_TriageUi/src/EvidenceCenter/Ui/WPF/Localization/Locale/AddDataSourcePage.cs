namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    /// <summary>
    /// Texts of the add-data-source pages the triage wizard shares: looked up on every read, so
    /// they follow the current language; a key without a text reads as the key.
    /// </summary>
    public static class AddDataSourcePage
    {
        public static string StartAcquireFinishBtnText => LocalizationHelper.GetLocalizedStringResource("StartAcquireFinishBtnText");
        public static string LoadingData => LocalizationHelper.GetLocalizedStringResource("LoadingData");
        public static string SelectDisk => LocalizationHelper.GetLocalizedStringResource("SelectDisk");
    }
}

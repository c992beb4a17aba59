namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    public static class UpdatesAvailableForm {
        public static string DownloadText => LocalizationHelper.GetLocalizedStringResource("Forms_UpdatesAvailableForm_btDownload_Text");
    }
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    public static class ThumbnailViewer {
        public static string InvalidPictureTooltip => LocalizationHelper.GetLocalizedStringResource("Forms_Controls_ThumbnailViewer_InvalidPictureTooltip");
            
        public static string InvalidPicture => LocalizationHelper.GetLocalizedStringResource("Forms_Controls_ThumbnailViewer_InvalidPicture");
    }
}

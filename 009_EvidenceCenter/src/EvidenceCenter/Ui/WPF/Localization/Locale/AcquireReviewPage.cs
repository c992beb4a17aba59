/*
 * Exposes localized strings for the acquire review page as static properties; each getter looks
 * its key up on every read and returns the key itself when no text is found.
 */
using EvidenceCenter.Ui.WPF.Localization;

namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    public static class AcquireReviewPage
    {
        public static string EnterRemoteFolderImagePath
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("AcquireReviewPage_EnterRemoteFolderImagePath");
            }
        }

        public static string EnterImageName
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("AcquireReviewPage_EnterImageName");
            }
        }
    }
}

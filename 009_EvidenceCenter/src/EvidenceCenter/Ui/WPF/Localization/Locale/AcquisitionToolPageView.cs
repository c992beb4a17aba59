/*
 * Exposes the acquisition tool page view's localized display name, looked up on every read, and
 * falls back to its key.
 */
using EvidenceCenter.Ui.WPF.Localization;

namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    public static class AcquisitionToolPageView
    {
        public static string DisplayName
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("AcquisitionToolPageView_DisplayName");
            }
        }
    }
}

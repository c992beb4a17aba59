/*
 * Supplies localized captions for a question dialog's yes and no choices and its don't-show-again
 * option, each read by key through LocalizationHelper on every access.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    public static class QuestionForm
    {
        public static string NoText => LocalizationHelper.GetLocalizedStringResource("btNoText");
        public static string YesText => LocalizationHelper.GetLocalizedStringResource("btYesText");
        public static string DontShowWindowText => LocalizationHelper.GetLocalizedStringResource("cbDontShowWindowText");
    }
}

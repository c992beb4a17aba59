using EvidenceCenter.Ui.WPF.Localization;

namespace EvidenceCenter.Ui.Helpers
{
    public static class ProfileLocalizationHelper
    {
        /// <summary>
        /// A display name that is a text key reads as its text in the current language; any other
        /// name reads as itself.
        /// </summary>
        public static string LocalizeDisplayName(string displayName)
        {
            return LocalizationHelper.GetLocalizedStringResource(displayName);
        }
    }
}

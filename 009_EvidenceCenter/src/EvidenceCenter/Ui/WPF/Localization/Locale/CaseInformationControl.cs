/*
 * Supplies one localized string, looked up through LocalizationHelper on every read.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    public static class CaseInformationControl
    {
        public static string spApplicationsTypesText
        {
            get
            {
                // The key must match the resource entry exactly.
                return LocalizationHelper.GetLocalizedStringResource("View_Controls_Dashboard_CaseInformationControl_spApplicationsTypes_Text");
            }
        }
    }
}

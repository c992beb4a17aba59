/*
 * Supplies the investigator text as a localized string, looked up by key on every read.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    public static class CaseProperties
    {
        public static string InvestigatorText
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("WPF_Dashboard_CaseProperties_lbInvestigator_Text");
            }
        }
    }
}

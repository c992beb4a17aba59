/*
 * Supplies the open-case view's labels, reading "WPF_OpenCase_" keys through LocalizationHelper on
 * every access. The property names drop the underscores, but the keys keep them.
 */
using EvidenceCenter.Ui.WPF.Localization;
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	public static class OpenExistingCaseControl
	{
		public static string WPFOpenCaselbInvestigator => LocalizationHelper.GetLocalizedStringResource("WPF_OpenCase_lbInvestigator");
		public static string WPFOpenCaselbRecentCases => LocalizationHelper.GetLocalizedStringResource("WPF_OpenCase_lbRecentCases");
		public static string WPFOpenCaselbPath => LocalizationHelper.GetLocalizedStringResource("WPF_OpenCase_lbPath");
		public static string WPFOpenCaselbDeletingCaseData => LocalizationHelper.GetLocalizedStringResource("WPF_OpenCase_lbDeletingCaseData");
	}
}

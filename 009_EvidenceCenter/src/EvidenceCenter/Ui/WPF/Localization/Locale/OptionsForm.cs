/*
 * Supplies two options-window captions through bare keys, so any other lookup of "HotKey" or
 * "AnalysisProfiles" returns the same text.
 */
using EvidenceCenter.Ui.WPF.Localization;
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	public static class OptionsForm
	{
		public static string HotKey => LocalizationHelper.GetLocalizedStringResource("HotKey");
		public static string AnalysisProfiles => LocalizationHelper.GetLocalizedStringResource("AnalysisProfiles");
	}
}

/*
 * Provides the Refresh and Finish button captions, each fetched again from LocalizationHelper on
 * every property read.
 */
using EvidenceCenter.Ui.WPF.Localization;
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	public static class NavigationFrame
	{
		public static string RefreshText => LocalizationHelper.GetLocalizedStringResource("NavigationFrame_btRefresh_Text");
		public static string FinishText => LocalizationHelper.GetLocalizedStringResource("NavigationFrame_btFinish_Text");
	}
}

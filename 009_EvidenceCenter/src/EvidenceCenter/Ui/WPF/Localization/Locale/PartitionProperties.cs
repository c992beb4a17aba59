/*
 * Supplies the Size, Offset and Start title captions for partition properties. Each is fetched
 * from LocalizationHelper on every read, using a key that names its main-form label control.
 */
using EvidenceCenter.Ui.WPF.Localization;
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	public static class PartitionProperties
	{
		public static string SizeTitleText => LocalizationHelper.GetLocalizedStringResource("Forms_MainForm_PartitionProperties_lbSizeTitle_Text");
		public static string OffsetTitleText => LocalizationHelper.GetLocalizedStringResource("Forms_MainForm_PartitionProperties_lbOffsetTitle_Text");
		public static string StartTitleText => LocalizationHelper.GetLocalizedStringResource("Forms_MainForm_PartitionProperties_lbStartTitle_Text");
	}
}

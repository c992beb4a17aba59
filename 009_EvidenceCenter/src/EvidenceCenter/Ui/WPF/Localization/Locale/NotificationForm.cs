/*
 * Supplies the notification window title. The "$this" segment is literal key text, because the
 * string has no $ prefix and so is not interpolated.
 */
using EvidenceCenter.Ui.WPF.Localization;
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	public static class NotificationForm
	{
		public static string Text => LocalizationHelper.GetLocalizedStringResource("View_NotificationForm_$this_Text");
	}
}

/*
 * Supplies the column chooser's two button captions. Each is read through
 * LocalizationHelper.GetLocalizedStringResource on every access, with a key naming its button
 * control.
 */
using EvidenceCenter.Ui.WPF.Localization;
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	public static class MultiMdeColumnsChooser
	{
		public static string DefaultColumnSetText => LocalizationHelper.GetLocalizedStringResource("View_ItemList_MultiMdeColumnsChooser_btDefaultColumnSet_Text");
		public static string ColumnsAsInListText => LocalizationHelper.GetLocalizedStringResource("View_ItemList_MultiMdeColumnsChooser_btColumnsAsInList_Text");
	}
}

/*
 * Returns two localized texts for a simple filter combo box. The key for FindHintText ends in
 * FindHintText rather than the _Text suffix used by AddToCurrentFilterText.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	using Fennetor.Localization;

	public static class SimpleFilterCombobox
	{
		public static string AddToCurrentFilterText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("DataModel_SimpleFilters_SimpleFilterCombobox_cbAddToCurrentFilter_Text"); }
		}

		public static string FindHintText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("DataModel_SimpleFilters_SimpleFilterCombobox_FindHintText"); }
		}
	}
}

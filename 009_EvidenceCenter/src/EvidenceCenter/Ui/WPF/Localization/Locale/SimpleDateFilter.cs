/*
 * Supplies the captions of a simple date filter. Each getter passes a fixed key under
 * DataModel_SimpleFilters_SimpleDateFilter_ to LocalizationHelper.GetLocalizedStringResource.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	using Fennetor.Localization;

	public static class SimpleDateFilter
	{
		/// <summary>
		/// Property names drop the control prefixes lb, cb and bt that the keys keep, so ToText
		/// reads the lbTo_Text entry.
		/// </summary>
		public static string ToText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("DataModel_SimpleFilters_SimpleDateFilter_lbTo_Text"); }
		}

		public static string FromText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("DataModel_SimpleFilters_SimpleDateFilter_lbFrom_Text"); }
		}

		public static string IsUtcText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("DataModel_SimpleFilters_SimpleDateFilter_cbIsUtc_Text"); }
		}

		/// <summary>
		/// These three return button captions only, and no date range is computed here.
		/// </summary>
		public static string LastWeekText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("DataModel_SimpleFilters_SimpleDateFilter_btLastWeek_Text"); }
		}

		public static string LastMonthText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("DataModel_SimpleFilters_SimpleDateFilter_btLastMonth_Text"); }
		}

		public static string LastYearText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("DataModel_SimpleFilters_SimpleDateFilter_btLastYear_Text"); }
		}
	}
}

/*
 * Provides search form captions from LocalizationHelper.GetLocalizedStringResource, with keys
 * under Forms_SearchForm_. Nothing is cached, so each read asks the helper again.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	using Fennetor.Localization;
	
	public static class SearchForm
	{
		/// <summary>
		/// The two label properties keep a lowercase label prefix and add Text, matching keys that
		/// end in _Text. The other members use keys identical to their names after the prefix.
		/// </summary>
		public static string labelSelectDataSourceText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_SearchForm_labelSelectDataSource_Text"); }
		}

		public static string labelSelectProfilesText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_SearchForm_labelSelectProfiles_Text"); }
		}

		public static string PredefinedSearch
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_SearchForm_PredefinedSearch"); }
		}

		public static string WordOrPhrase
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_SearchForm_WordOrPhrase"); }
		}

		public static string WordsFromFile
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_SearchForm_WordsFromFile"); }
		}

		public static string SearchTaskStarted
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_SearchForm_SearchTaskStarted"); }
		}

		public static string YouCanTrackSearchTask
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_SearchForm_YouCanTrackSearchTask"); }
		}
	}
}

/*
 * Supplies localized names and progress texts for content searches, each property calling
 * LocalizationHelper.GetLocalizedStringResource with the key Properties_Resources_ followed by the
 * property name. Most categories come as two members looked up under separate keys, a noun form
 * such as EmailAddresses and a SearchingFor form such as SearchingForEmailAddresses, so each text
 * is translated on its own. The class keeps no fields, and every read performs a new lookup and
 * returns the helper's result unchanged.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	using Fennetor.Localization;

	/// <summary>
	/// Adding a category means adding a getter whose key literal matches an entry the helper can
	/// find. The compiler does not check these literals.
	/// </summary>
	public static class Resources
	{
		/// <summary>
		/// No SearchingForBadWords member exists. SearchingForAdultSites and
		/// SearchingForSexualWords are separate entries, so changing either leaves BadWords as it
		/// is.
		/// </summary>
		public static string BadWords
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_BadWords"); }
		}

		/// <summary>
		/// The key matches the property name exactly. It is a category label, paired below with
		/// SearchingForChildPorn.
		/// </summary>
		public static string ChildPorn
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_ChildPorn"); }
		}

		public static string CityNames
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_CityNames"); }
		}

		/// <summary>
		/// NotAvailable stands apart from the search categories but is looked up the same way.
		/// </summary>
		public static string NotAvailable
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_NotAvailable"); }
		}

		/// <summary>
		/// SearchingForAdultSites has no noun partner in this class. By contrast,
		/// SearchingForCityNames below pairs with CityNames.
		/// </summary>
		public static string SearchingForAdultSites
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForAdultSites"); }
		}

		public static string SearchingForChildPorn
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForChildPorn"); }
		}

		public static string SearchingForCityNames
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForCityNames"); }
		}

		public static string SearchingForSexualWords
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForSexualWords"); }
		}

		/// <summary>
		/// From here the noun forms and their SearchingFor partners are spread through the list.
		/// Position in the file says nothing about pairing, so match members by name.
		/// </summary>
		public static string Countries
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_Countries"); }
		}

		public static string DisposableEmails
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_DisposableEmails"); }
		}

		public static string EmailAddresses
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_EmailAddresses"); }
		}

		public static string HumanNames
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_HumanNames"); }
		}

		public static string IpAddresses
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_IpAddresses"); }
		}

		public static string LocationWords
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_LocationWords"); }
		}

		public static string MacAddresses
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_MacAddresses"); }
		}

		public static string PhoneNumbers
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_PhoneNumbers"); }
		}

		public static string PostalCodes
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_PostalCodes"); }
		}

		public static string SearchEnginesResults
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchEnginesResults"); }
		}

		/// <summary>
		/// SearchingForCloudApplications, SearchingForCreditCardNumbers, SearchingForDatingSites,
		/// SearchingForP2PApplications, SearchingForSocialNetworks and SearchingForUrls have no
		/// noun member here.
		/// </summary>
		public static string SearchingForCloudApplications
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForCloudApplications"); }
		}

		public static string SearchingForCountries
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForCountries"); }
		}

		public static string SearchingForCreditCardNumbers
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForCreditCardNumbers"); }
		}

		public static string SearchingForDatingSites
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForDatingSites"); }
		}

		public static string SearchingForDisposableEmails
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForDisposableEmails"); }
		}

		public static string SearchingForEmailAddresses
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForEmailAddresses"); }
		}

		public static string SearchingForHumanNames
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForHumanNames"); }
		}

		public static string SearchingForIpAddresses
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForIpAddresses"); }
		}

		public static string SearchingForLocationWords
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForLocationWords"); }
		}

		public static string SearchingForMacAddresses
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForMacAddresses"); }
		}

		public static string SearchingForP2PApplications
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForP2PApplications"); }
		}

		public static string SearchingForPhoneNumbers
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForPhoneNumbers"); }
		}

		public static string SearchingForPostalCodes
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForPostalCodes"); }
		}

		public static string SearchingForSearchEnginesResults
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForSearchEnginesResults"); }
		}

		public static string SearchingForSocialNetworks
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForSocialNetworks"); }
		}

		public static string SearchingForSuspiciousWords
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForSuspiciousWords"); }
		}

		public static string SearchingForTimeWords
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForTimeWords"); }
		}

		public static string SearchingForUrls
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForUrls"); }
		}

		/// <summary>
		/// The matching noun member is Ssns rather than USASocialSecurityNumbers, so pairing by
		/// name does not hold for this category.
		/// </summary>
		public static string SearchingForUSASocialSecurityNumbers
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForUSASocialSecurityNumbers"); }
		}

		public static string SearchingForVideoLinks
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForVideoLinks"); }
		}

		public static string SearchingForWindowsFullPaths
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForWindowsFullPaths"); }
		}

		public static string SuspiciousWords
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SuspiciousWords"); }
		}

		public static string TimeWords
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_TimeWords"); }
		}

		public static string VideoLinks
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_VideoLinks"); }
		}

		public static string WindowsFullPaths
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_WindowsFullPaths"); }
		}

		/// <summary>
		/// SearchByRegex0, SearchByWord0, SearchByWordsFromFile0 and SearchByRegexFromFile0 keep
		/// the trailing 0 in both name and key. The getter returns the raw text, so any
		/// substitution into it is left to the caller.
		/// </summary>
		public static string SearchByRegex0
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchByRegex0"); }
		}

		public static string SearchByWord0
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchByWord0"); }
		}

		public static string SearchByWordsFromFile0
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchByWordsFromFile0"); }
		}

		/// <summary>
		/// DatesAndTimes has no SearchingFor partner. SearchingForTimeWords pairs with TimeWords
		/// instead.
		/// </summary>
		public static string DatesAndTimes
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_DatesAndTimes"); }
		}

		public static string Ssns
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_Ssns"); }
		}

		/// <summary>
		/// SearchingForSteganographyApps and SteganographyApps follow the usual two-key pattern.
		/// </summary>
		public static string SearchingForSteganographyApps
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForSteganographyApps"); }
		}

		public static string SteganographyApps
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SteganographyApps"); }
		}

		/// <summary>
		/// BitcoinAddressField and PasswordField end in Field and have no SearchingFor partner.
		/// </summary>
		public static string BitcoinAddressField
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_BitcoinAddressField"); }
		}

		/// <summary>
		/// The three SearchingFor members here each pair with a noun member a few lines below:
		/// RussianPassports, RussianTaxpayerIds and SnilsNumbers.
		/// </summary>
		public static string SearchingForRussianPassports
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForRussianPassports"); }
		}

		public static string SearchingForRussianTaxpayerIds
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForRussianTaxpayerIds"); }
		}

		public static string SearchingForSnilsNumbers
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchingForSnilsNumbers"); }
		}

		public static string RussianPassports
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_RussianPassports"); }
		}

		public static string RussianTaxpayerIds
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_RussianTaxpayerIds"); }
		}

		public static string SnilsNumbers
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SnilsNumbers"); }
		}

		public static string PasswordField
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_PasswordField"); }
		}

		/// <summary>
		/// SearchByRegexFromFile0 sits last, apart from the other SearchBy members higher up, and
		/// uses the same key scheme.
		/// </summary>
		public static string SearchByRegexFromFile0
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_Resources_SearchByRegexFromFile0"); }
		}
	}
}

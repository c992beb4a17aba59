/*
 * Holds fixed strings for product naming, edition, version, support contacts and web pages used by
 * the licensing code. Most are compile-time constants. The web addresses are static properties.
 * The registry-style keys are built when read, from the company name, with invariant culture.
 */
using System.Globalization;

namespace Fennetor.Core.License
{
	public static class Constants
	{
		public const string SupportedPkfVersion = "Passware Kit Forensic 2021.2.1";
		public const string FennetorCompanyName = "Fennetor";
		public const string CompanySupportMail = "support@vendor.example";
		public const string CompanySite = "https://vendor.example";

		private const string ProductNameTriage = "Triage";
		public const string TriageHelpFileName = "Triage Help.pdf";
		private const string ProductEditionTrial = "Trial";
		public const string ProductNameRemoteAcquisitionServer = "Remote Acquisition";
		public const string ProductNameRemoteAcquisitionAgent = "Remote Acquisition Agent";

		/// <summary>
		/// Publishes the private triage product name under a public constant.
		/// </summary>
		public const string ShortProductName = ProductNameTriage;

		public static string CompanyName => FennetorCompanyName;

		public static string ProductNameWithCompanyName
		{
			get
			{
				// Returns a fixed literal rather than joining CompanyName and ShortProductName, so
				// changing either of those leaves this text unchanged.
				return "Fennetor Triage" ;
			}
		}

		/// <summary>
		/// Gives the registry-style path "Software\Fennetor"; ProductKeyTemplate appends "\{0}" for
		/// a product name.
		/// </summary>
		public static string CompanyKey => string.Format(CultureInfo.InvariantCulture, "Software\\{0}", FennetorCompanyName);

		/// <summary>
		/// The {0} is left for a later string.Format call. Formatting with a product name gives the
		/// company key, a backslash, and that name.
		/// </summary>
		public static string ProductKeyTemplate => CompanyKey + @"\{0}";

		public static string ProductPurchaseUrl { get; } = "https://vendor.example/purchase";

		public static string LicenseTroubleshootUrl { get; } = "https://vendor.example/license-troubleshooting";

		public static string NetworkLicenseActivationUrl { get; } = "https://vendor.example/network-license-activation";

		public static string ElectronicLicenseActivationUrl { get; } = "https://vendor.example/electronic-license-activation";

		public static string PersonalCabinetURL = "https://vendor.example/cgi-bin/customer.cgi";
		public const string CopyrightRevisionDate = "2023";

		public const string VersionNumber = "v.1.3";
		/// <summary>
		/// Has the same text as the private trial edition constant but is a separate literal, so
		/// the two can drift apart.
		/// </summary>
		public const string ProductEditionName = "Trial";
	}
}

/*
 * Exposes read-only branding strings for the product: names, edition, version and build numbers,
 * company details, registration, the help file and the app-data root directory, plus links to
 * purchase, troubleshooting and feature pages.
 */
namespace EvidenceCenter.Ui.Interface
{
	public interface IBrandManager
	{
		/// <summary>
		/// Every member has only a getter, so consumers cannot change branding values through this
		/// interface.
		/// </summary>
		string ProductName { get; }
		string ProductVersionNumber { get; }
		string ProductNameWithEditionAndVersionNumber { get; }
		string ProductBuildNumber { get; }
		string ProductFullNameWithBuild { get; }
		string ProductPurchaseUrl { get; }
		string CompanyName { get; }
		string CompanySupportMail { get; }
		string HelpFileName { get; }
		string ProductShortName { get; }
		string CopyrightYears { get; }
		string ProductEditionName { get; }
		string RegisteredTo { get; }
		string DefaultAppDataRootDir { get; }
		string ProductKey { get; }
		string PersonalCabinet { get; }
		string ProductVersionWithBuild { get; }
		string ProductVersionUrl { get; }
		string PersonalCabinetUrl { get; }
		string Checkm8PurchaseUrl { get; }
		string Checkm8TroubleshootingUrl { get; }
		string KirinTroubleshootingUrl { get; }
		string DisableScreenLockUrl { get; }
		string WhatsNewUrl { get; }
		string AdvancedFiltersUrl { get; }
		string AmazonDemoUrl { get; }
		string ApkDowngradeTroubleshootingUrl { get; }
		string SignalDecryptionUrl { get; }
		string EvidenceCenterXUrl { get; }
		string TriageUrl { get; }
	}
}

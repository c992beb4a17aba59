/*
 * Supplies the server label caption for the license wizard page, looked up anew on every read.
 */
using EvidenceCenter.Ui.WPF.Localization;
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	public static class NetworkDongleConfigurationPage
	{
		public static string ServerText => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_NetworkDongleConfigurationPage_lbServer_Text");
	}
}

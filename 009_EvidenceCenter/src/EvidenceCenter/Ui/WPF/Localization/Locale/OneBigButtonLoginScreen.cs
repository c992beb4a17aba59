/*
 * Supplies the authenticate button caption for the login screen, fetched from LocalizationHelper
 * on every read.
 */
using EvidenceCenter.Ui.WPF.Localization;
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	public static class OneBigButtonLoginScreen
	{
		public static string AuthenticateButtonText => LocalizationHelper.GetLocalizedStringResource("Acquisition_CloudImager_OneBigButtonLoginScreen_AuthenticateButton_Text");
	}
}

/*
 * Supplies the label and three button captions for the license wizard's offline activation page,
 * each read through LocalizationHelper on every access. The button keys differ only in the control
 * name, so each choice has its own translatable text.
 */
using EvidenceCenter.Ui.WPF.Localization;
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	public static class OfflineActivationPage
	{
		public static string InsertThumbDriveText => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_OfflineActivationPage_lbInsertThumbDrive_Text");
		public static string NotHaveUsbText => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_OfflineActivationPage_btNotHaveUsb_Text");
		public static string HaveUsbText => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_OfflineActivationPage_btHaveUsb_Text");
		public static string AlreadyHaveActivatedUsbText => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_OfflineActivationPage_btAlreadyHaveActivatedUsb_Text");
	}
}

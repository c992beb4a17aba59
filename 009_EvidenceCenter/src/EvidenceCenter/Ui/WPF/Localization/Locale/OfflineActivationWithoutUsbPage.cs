/*
 * Supplies the captions for the offline activation page that works without a USB drive. These are
 * two button texts and numbered parts of a send-file instruction label, each looked up on every
 * read.
 */
using EvidenceCenter.Ui.WPF.Localization;
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	public static class OfflineActivationWithoutUsbPage
	{
		public static string ShowInFolderText => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_OfflineActivationWithoutUsbPage_btShowInFolder_Text");
		/// <summary>
		/// Each numbered part of the instruction is its own key and property, so each part is
		/// translated separately. The numeric suffix must match the resource entries exactly.
		/// </summary>
		public static string SendFileInstructionText1 => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_OfflineActivationWithoutUsbPage_lbSendFileInstruction_Text1");
		public static string SendFileInstructionText3 => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_OfflineActivationWithoutUsbPage_lbSendFileInstruction_Text3");
		public static string SendFileInstructionText4 => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_OfflineActivationWithoutUsbPage_lbSendFileInstruction_Text4");
		public static string CopyPathText => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_OfflineActivationWithoutUsbPage_btCopyPath_Text");
	}
}

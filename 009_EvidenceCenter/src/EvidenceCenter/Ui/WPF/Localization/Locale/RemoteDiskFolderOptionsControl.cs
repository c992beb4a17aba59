/*
 * Supplies the captions of a remote disk or folder options control. Each property returns
 * LocalizationHelper.GetLocalizedStringResource for a key built from
 * Forms_Acquisition_Remote_RemoteDiskFolderOptionsControl_, a control name and _Text.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	using Fennetor.Localization;

	public static class RemoteDiskFolderOptionsControl
	{
		/// <summary>
		/// The property name drops the lb prefix but keeps the lowercase l of localImageFolder,
		/// while the key spells lblocalImageFolder in full. The key, not the property name, decides
		/// the lookup.
		/// </summary>
		public static string localImageFolderText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Remote_RemoteDiskFolderOptionsControl_lblocalImageFolder_Text"); }
		}

		public static string DestinationImagePathText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Remote_RemoteDiskFolderOptionsControl_lbDestinationImagePath_Text"); }
		}

		public static string HashText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Remote_RemoteDiskFolderOptionsControl_gbHash_Text"); }
		}

		public static string VerifyOutputText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Remote_RemoteDiskFolderOptionsControl_cbVerifyOutput_Text"); }
		}

		public static string HeaderText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Remote_RemoteDiskFolderOptionsControl_Header_Text"); }
		}
	}
}

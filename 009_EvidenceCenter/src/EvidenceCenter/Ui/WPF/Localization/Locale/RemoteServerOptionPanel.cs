/*
 * Provides the labels of a remote server option panel. Every getter passes a constant key under
 * View_RemoteAcquisition_RemoteServerOptionPanel_ to LocalizationHelper.GetLocalizedStringResource
 * and returns the result, and the class holds no state of its own.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	using Fennetor.Localization;

	public static class RemoteServerOptionPanel
	{
		/// <summary>
		/// passwordLabelText and sslLabelText mirror the key segments passwordLabel and sslLabel.
		/// The properties named after cb controls drop that prefix, which the keys keep.
		/// </summary>
		public static string passwordLabelText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteServerOptionPanel_passwordLabel_Text"); }
		}

		public static string sslLabelText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteServerOptionPanel_sslLabel_Text"); }
		}

		public static string SslProtocolText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteServerOptionPanel_cbSslProtocol_Text"); }
		}

		public static string DownloadScheduleTimeText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteServerOptionPanel_cbDownloadScheduleTime_Text"); }
		}

		public static string ServerLocalIpText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteServerOptionPanel_ServerLocalIp_Text"); }
		}

		public static string ServerExternalIpText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteServerOptionPanel_ServerExternalIp_Text"); }
		}

		/// <summary>
		/// Unlike the other keys in this class, this one has no _Text suffix.
		/// </summary>
		public static string ServerSettings
		{
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteServerOptionPanel_ServerSettings"); }
		}
	}
}

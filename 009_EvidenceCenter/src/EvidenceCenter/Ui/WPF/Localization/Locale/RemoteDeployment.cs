/*
 * Exposes the text for a remote deployment wizard as static read-only string properties, each one
 * a single call to LocalizationHelper.GetLocalizedStringResource with a fixed key. Every key is
 * the prefix RemoteDeployment_ followed by the property's own name, so reading
 * RemoteDeployment.WizardTitle returns whatever the helper gives for RemoteDeployment_WizardTitle.
 * The class stores nothing, so each read repeats the lookup and any caching or language choice
 * rests with the helper.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	using Fennetor.Localization;

	public static class RemoteDeployment
	{
		/// <summary>
		/// Keys are plain string literals that the compiler does not check. Renaming a property
		/// leaves its key unchanged, but any edit to a literal changes which entry the helper is
		/// asked for.
		/// </summary>
		public static string SelectEndpointsLocation
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_SelectEndpointsLocation"); }
		}

		public static string SameAddressAsBEC
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_SameAddressAsBEC"); }
		}

		public static string AddressOutsideBEC
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_AddressOutsideBEC"); }
		}

		public static string BehindRouters
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_BehindRouters"); }
		}

		public static string SelectDeploymentType
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_SelectDeploymentType"); }
		}

		public static string Local
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_Local"); }
		}

		public static string BehindRouterIntro
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_BehindRouterIntro"); }
		}

		public static string SpecifyRouterConfig
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_SpecifyRouterConfig"); }
		}

		/// <summary>
		/// SpecifyRouterIp and SpecifyRouterPort are separate keys that return label text only. No
		/// address or port value passes through this class.
		/// </summary>
		public static string SpecifyRouterIp
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_SpecifyRouterIp"); }
		}

		public static string SpecifyRouterPort
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_SpecifyRouterPort"); }
		}

		public static string EncryptImageTransferring
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_EncryptImageTransferring"); }
		}

		public static string SSLRecommended
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_SSLRecommended"); }
		}

		public static string EncryptData
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_EncryptData"); }
		}

		public static string SSLCertificate
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_SSLCertificate"); }
		}

		public static string DontEncrypt
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_DontEncrypt"); }
		}

		public static string Details
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_Details"); }
		}

		public static string EndpointFolder
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_EndpointFolder"); }
		}

		public static string EndpointNameOrIp
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_EndpointNameOrIp"); }
		}

		public static string EndpointUser
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_EndpointUser"); }
		}

		public static string EndpointUserPassword
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_EndpointUserPassword"); }
		}

		public static string WizardTitle
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_WizardTitle"); }
		}

		public static string ReviewTitle
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_ReviewTitle"); }
		}

		public static string DeploymentFolder
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_DeploymentFolder"); }
		}

		/// <summary>
		/// Like every getter here, this one returns the helper's result unchanged. The class adds
		/// no trimming, formatting or fallback.
		/// </summary>
		public static string IpIntro
		{
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteDeployment_IpIntro"); }
		}
	}
}

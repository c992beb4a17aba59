/*
 * Supplies the localized labels, prompts, status messages and error messages for the remote
 * acquisition panel as read-only static string properties. Each getter calls
 * LocalizationHelper.GetLocalizedStringResource with a key under the
 * View_RemoteAcquisition_RemoteAcquisitionPanel_ prefix. The class keeps no state, so every read
 * looks the text up again. Several property names are condensed forms of their keys, dropping
 * control-type prefixes or underscores, so the key string in each getter, not the property name,
 * decides which entry is read. Getters return raw resource text and apply no formatting.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	/// <summary>
	/// Remote acquisition panel
	/// </summary>
	public static class RemoteAcquisitionPanel
	{
		public static string WmiDeployText
		{ 
			// The key keeps the btWmiDeploy control name and a _Text ending, while the property
			// drops the bt part. Searching resources by the property name alone will miss this
			// entry.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_btWmiDeploy_Text"); }
		}

		public static string AutomaticAgentConfigurationText
		{ 
			// The same condensing applies here: cbAutomaticAgentConfiguration_Text in the key
			// becomes AutomaticAgentConfigurationText in the property name.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_cbAutomaticAgentConfiguration_Text"); }
		}

		public static string MachineName
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_MachineName"); }
		}

		public static string MachineNameUnderscore
		{ 
			// MachineName and MachineNameUnderscore read two different entries. The underscored
			// form appears in the key as MachineName_Underscore, so the pair can carry different
			// texts.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_MachineName_Underscore"); }
		}

		public static string ClientIp
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_ClientIp"); }
		}

		public static string ClientPort
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_ClientPort"); }
		}

		public static string OsPlatform
		{ 
			// The column-style labels from ClientIp through AgentVersion each map one-to-one to a
			// key of the same name under the panel prefix.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_OsPlatform"); }
		}

		public static string TempFolder
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_TempFolder"); }
		}

		public static string LastAcquisitionTime
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_LastAcquisitionTime"); }
		}

		public static string LastAcquisitionStatus
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_LastAcquisitionStatus"); }
		}

		public static string EnableTrace
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_EnableTrace"); }
		}

		public static string InventoryNumber
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_InventoryNumber"); }
		}

		public static string InventoryNumberUnderscore
		{ 
			// InventoryNumber and GroupLabel follow the same pairing as MachineName, each with a
			// separate _Underscore key.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_InventoryNumber_Underscore"); }
		}

		public static string AgentVersion
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_AgentVersion"); }
		}

		public static string IsOnline
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_IsOnline"); }
		}

		public static string LastConnectedTimeUtc
		{ 
			// LastConnectedTimeUtc and LastConnectedTime are distinct keys. Neither getter
			// converts times, so the choice between them is not made here.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_LastConnectedTimeUtc"); }
		}

		public static string LastConnectedTime
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_LastConnectedTime"); }
		}

		public static string EnterInventoryNumber
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_EnterInventoryNumber"); }
		}

		public static string GroupLabel
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_GroupLabel"); }
		}

		public static string GroupLabelUnderscore
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_GroupLabel_Underscore"); }
		}

		public static string EnterMachineName
		{ 
			// The key separates the words with underscores as Enter_Machine_Name, unlike the
			// property; EnterLocation below does the same with Enter_Location.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_Enter_Machine_Name"); }
		}

		public static string EnterLocation
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_Enter_Location"); }
		}

		public static string Endpoints0From1Filtered
		{ 
			// The digits in this name are copied from the key. The getter returns the resource
			// text as stored and performs no substitution, so filling in any values is up to
			// whoever reads it.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_Endpoints0From1Filtered"); }
		}

		public static string EnterTheValueInTheRange01
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_EnterTheValueInTheRange01"); }
		}

		public static string LicenseAllowsEndpoints0
		{ 
			// This and the next three getters read four separate license messages; nothing in this
			// class chooses between them.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_LicenseAllowsEndpoints0"); }
		}

		public static string LicenseAllowsEndsWith2or3or4Endpoints0
		{ 
			// The EndsWith2or3or4 and EndsWith1 parts are literal pieces of the key names and are
			// reproduced here unchanged.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_LicenseAllowsEndsWith2or3or4Endpoints0"); }
		}

		public static string LicenseAllowsEndsWith1Endpoints0
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_LicenseAllowsEndsWith1Endpoints0"); }
		}

		public static string LicenseAllowsSingleEndpoint
		{ 
			// LicenseAllowsSingleEndpoint has no digit in its name, unlike its three neighbours.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_LicenseAllowsSingleEndpoint"); }
		}

		public static string NoMoreEndpoints0
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_NoMoreEndpoints0"); }
		}

		public static string StartingRemoteAcquisitionServer
		{ 
			// The server start messages, from StartingRemoteAcquisitionServer to
			// FailedStartServer, are each a separate entry. ToDeployCompleteSettingServer and
			// CompleteSettingServer differ in key, so they can be worded independently.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_StartingRemoteAcquisitionServer"); }
		}

		public static string ToDeployCompleteSettingServer
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_ToDeployCompleteSettingServer"); }
		}

		public static string CompleteSettingServer
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_CompleteSettingServer"); }
		}

		public static string ServerCouldNotStartWithSettingsProvided
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_ServerCouldNotStartWithSettingsProvided"); }
		}

		public static string FailedStartServer
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_FailedStartServer"); }
		}

		public static string NoEncryption
		{ 
			// NoEncryption is only a label string; this getter has no bearing on whether any
			// connection is encrypted.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_NoEncryption"); }
		}

		public static string RemoteAcquisitionServerStoppedWorking
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_RemoteAcquisitionServerStoppedWorking"); }
		}

		public static string ThisPortNotAvailable
		{ 
			// These messages are plain lookups; no port or IP check is performed here.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_ThisPortNotAvailable"); }
		}

		public static string EnterIpDifferentFromTheServerIp
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_EnterIpDifferentFromTheServerIp"); }
		}

		public static string ReviewLogs
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_ReviewLogs"); }
		}

		public static string EditSettings
		{ 
			// ReviewLogs and EditSettings are short action captions looked up the same way as the
			// longer messages.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_EditSettings"); }
		}

		public static string DeployingAnAgentViaGPO
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_DeployingAnAgentViaGPO"); }
		}

		/// <summary>
		/// The agent deployment captions cover GPO, WMI and local deployment. Only the WMI key and
		/// one of the two local keys carry digit suffixes, and the two local variants are separate
		/// entries.
		/// </summary>
		public static string DeployingAnAgentViaWMI0
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_DeployingAnAgentViaWMI0"); }
		}

		public static string DeployingAnAgentLocally
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_DeployingAnAgentLocally"); }
		}

		public static string DeployingAnAgentLocally01
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_DeployingAnAgentLocally01"); }
		}

		public static string EnterNonEmptyUsername
		{ 
			// The EnterNonEmpty messages only supply text; these getters do not check whether a
			// username, password, path or name is empty.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_EnterNonEmptyUsername"); }
		}

		public static string EnterNonEmptyPassword
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_EnterNonEmptyPassword"); }
		}

		public static string EnterNonEmptyFolderPath
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_EnterNonEmptyFolderPath"); }
		}

		public static string EnterNonEmptyNameOrIP
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_EnterNonEmptyNameOrIP"); }
		}

		public static string CopyRAMImage0ToServer
		{ 
			// The three CopyXToServer getters share one pattern, differing only in the object
			// named in the key, and each reads its own entry.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_CopyRAMImage0ToServer"); }
		}

		/// <summary>
		/// Copy mobile image 0 to server
		/// </summary>
		public static string CopyMobileImage0ToServer
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_CopyMobileImage0ToServer"); }
		}

		public static string CopyFolder0ToServer
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_CopyFolder0ToServer"); }
		}

		public static string ApplyNewSettings
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_ApplyNewSettings"); }
		}

		public static string EndpointOS
		{ 
			// The Endpoint getters pair router and direct forms for IP address and port, and each
			// of the six keys is separate.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_EndpointOS"); }
		}

		public static string EndpointLocation
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_EndpointLocation"); }
		}

		public static string EndpointRouterIPAddress
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_EndpointRouterIPAddress"); }
		}

		public static string EndpointIPAddress
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_EndpointIPAddress"); }
		}

		public static string EndpointRouterPort
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_EndpointRouterPort"); }
		}

		public static string EndpointPort
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_EndpointPort"); }
		}

		public static string UseSslCertificate
		{ 
			// UseSslCertificate and PathToSSLCertificate spell SSL with different casing, each
			// copied from its own key, so keep them as they are.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_UseSslCertificate"); }
		}

		public static string PathToSSLCertificate
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_PathToSSLCertificate"); }
		}

		public static string InTheSameAddressRangeAs0
		{ 
			// InTheSameAddressRangeAs0, OnTheOutsideOf0 and BothBehindRouters0 are three separate
			// entries. As elsewhere, the trailing digit is part of the key, and no value is
			// inserted here.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_InTheSameAddressRangeAs0"); }
		}

		public static string OnTheOutsideOf0
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_OnTheOutsideOf0"); }
		}

		public static string BothBehindRouters0
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_BothBehindRouters0"); }
		}

		public static string WillBeConfiguredAutomatically
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_WillBeConfiguredAutomatically"); }
		}

		public static string YouAreAboutToDeployEndpointWithOptionsPart1
		{ 
			// There is one Part1 key but two Part2 keys, one with Endpoint and one with Endpoints.
			// This class only returns each piece and never joins them.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_YouAreAboutToDeployEndpointWithOptionsPart1"); }
		}

		public static string YouAreAboutToDeployEndpointWithOptionsPart2
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_YouAreAboutToDeployEndpointWithOptionsPart2"); }
		}

		public static string YouAreAboutToDeployEndpointsWithOptionsPart2
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_YouAreAboutToDeployEndpointsWithOptionsPart2"); }
		}

		public static string PortUnderscoreT
		{ 
			// The key spells Port_Underscore_T with underscores between the words, while the
			// property collapses them into PortUnderscoreT.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_Port_Underscore_T"); }
		}

		public static string CannotConfigureMultiplePlatforms
		{ 
			// CannotConfigureMultiplePlatforms and
			// SimultaneousConfigurationOfMultiplePlatformsIsNotSupported are distinct entries that
			// can be worded differently.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_CannotConfigureMultiplePlatforms"); }
		}

		public static string SimultaneousConfigurationOfMultiplePlatformsIsNotSupported
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_SimultaneousConfigurationOfMultiplePlatformsIsNotSupported"); }
		}

		public static string DifferentValuesDontEditIfDontWantToChange
		{ 
			// As with every getter in this class, the text is fetched anew on each read and
			// returned without formatting or caching.
			get { return LocalizationHelper.GetLocalizedStringResource("View_RemoteAcquisition_RemoteAcquisitionPanel_DifferentValuesDontEditIfDontWantToChange"); }
		}
	}
}

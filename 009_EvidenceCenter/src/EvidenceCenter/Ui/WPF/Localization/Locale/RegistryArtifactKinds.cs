/*
 * Exposes the display names of registry artifact kinds as read-only static string properties, each
 * of which gets its text from LocalizationHelper.GetLocalizedStringResource using a fixed resource
 * key. The class holds no fields, so nothing is cached: every property read performs a fresh
 * lookup and returns whatever the helper yields at that moment. Keys are formed from the prefix
 * Properties_RegistryArtifactKinds_ followed by the property name, with a single exception at the
 * end of the class. Adding a kind therefore means adding both a resource entry and a matching
 * getter.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	/// <summary>
	/// Registry artifact kinds
	/// </summary>
	public static class RegistryArtifactKinds
	{
		/// <summary>
		/// The key suffix equals the property name here, as for nearly every member. Renaming the
		/// property does not rename the key, and changing the key string points the getter at a
		/// different resource entry.
		/// </summary>
		public static string DaysToKeepHistory
		{ 
			// No fallback text is given at this level, so the result reaches the caller unchanged,
			// including whatever the helper returns for an entry it cannot find.
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_DaysToKeepHistory"); }
		}

		public static string LastUser
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_LastUser"); }
		}

		public static string LoggingSettings
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_LoggingSettings"); }
		}

		/// <summary>
		/// MruList keeps mixed case in both name and key, whereas RunMRU, MapNetworkDriveMRU and
		/// others below use capitals. Keep each key string exactly as written, casing included,
		/// rather than bringing them to one style.
		/// </summary>
		public static string MruList
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_MruList"); }
		}

		/// <summary>
		/// RecentActivity and Activity further down are separate keys, so each needs its own
		/// resource entry even if their texts coincide.
		/// </summary>
		public static string RecentActivity
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_RecentActivity"); }
		}

		public static string RecentDocs
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_RecentDocs"); }
		}

		/// <summary>
		/// RecentlyViewedFiles, RecentFiles and AcrobatRecentFiles are three distinct keys; none of
		/// them takes its text from another.
		/// </summary>
		public static string RecentlyViewedFiles
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_RecentlyViewedFiles"); }
		}

		public static string RecentSearches
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_RecentSearches"); }
		}

		public static string RunMRU
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_RunMRU"); }
		}

		public static string TypedPaths
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_TypedPaths"); }
		}

		public static string TypedURLs
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_TypedURLs"); }
		}

		public static string Favorites
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_Favorites"); }
		}

		/// <summary>
		/// FileSearches, InternetSearches and RecentSearches each have their own key; the getters
		/// do not share or combine text.
		/// </summary>
		public static string FileSearches
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_FileSearches"); }
		}

		public static string InternetSearches
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_InternetSearches"); }
		}

		public static string LastKey
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_LastKey"); }
		}

		public static string MapNetworkDriveMRU
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_MapNetworkDriveMRU"); }
		}

		public static string PicturesMusicAndVideos
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_PicturesMusicAndVideos"); }
		}

		public static string PrintersComputersAndPeople
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_PrintersComputersAndPeople"); }
		}

		public static string RecentFiles
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_RecentFiles"); }
		}

		public static string RemoteDesktopConnections
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_RemoteDesktopConnections"); }
		}

		/// <summary>
		/// LastApplicationsAndPaths and LastApplicationsAndPathsOldStyle are looked up under
		/// separate keys, so the two kinds can carry different labels. The OldStyle suffix is part
		/// of the key text.
		/// </summary>
		public static string LastApplicationsAndPaths
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_LastApplicationsAndPaths"); }
		}

		public static string LastApplicationsAndPathsOldStyle
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_LastApplicationsAndPathsOldStyle"); }
		}

		/// <summary>
		/// The key reads LastHmeSharedFolders, the same as the property. The resource entry name
		/// has to match this key exactly, so a change to one must be made in the other too.
		/// </summary>
		public static string LastHmeSharedFolders
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_LastHmeSharedFolders"); }
		}

		public static string LastSelectedFiles
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_LastSelectedFiles"); }
		}

		public static string DocumentRecovery
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_DocumentRecovery"); }
		}

		/// <summary>
		/// NetworkConfig, WirelessNetworkProfiles and TcpIpConfiguration are independent entries.
		/// Their getter bodies are identical apart from the key, so a typo in any key affects only
		/// that one property.
		/// </summary>
		public static string NetworkConfig
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_NetworkConfig"); }
		}

		public static string WirelessNetworkProfiles
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_WirelessNetworkProfiles"); }
		}

		public static string TcpIpConfiguration
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_TcpIpConfiguration"); }
		}

		public static string SavedViewHistory
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_SavedViewHistory"); }
		}

		public static string AccountsInfo
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_AccountsInfo"); }
		}

		public static string Policies
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_Policies"); }
		}

		/// <summary>
		/// IsInstalled and Settings are generic words but still resolve under the
		/// RegistryArtifactKinds prefix, so their text is separate from any similarly named entry
		/// elsewhere.
		/// </summary>
		public static string IsInstalled
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_IsInstalled"); }
		}

		public static string Settings
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_Settings"); }
		}

		public static string AcrobatRecentFiles
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_AcrobatRecentFiles"); }
		}

		/// <summary>
		/// The three Office 2003 getters differ only in the application part of their keys. The
		/// year is part of each key, so another version would need its own entry and getter rather
		/// than a parameter.
		/// </summary>
		public static string MicrosoftExcel2003
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_MicrosoftExcel2003"); }
		}

		public static string MicrosoftPowerPoint2003
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_MicrosoftPowerPoint2003"); }
		}

		public static string MicrosoftWord2003
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_MicrosoftWord2003"); }
		}

		/// <summary>
		/// The Reg-prefixed members carry that prefix in both the property name and the key suffix.
		/// Each key therefore reads Properties_RegistryArtifactKinds_Reg followed by the rest of
		/// the name.
		/// </summary>
		public static string RegApplications
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_RegApplications"); }
		}

		public static string RegNetworkCards
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_RegNetworkCards"); }
		}

		public static string RegPrograms
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_RegPrograms"); }
		}

		public static string RegTimeZone
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_RegTimeZone"); }
		}

		public static string RegUsbDevices
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_RegUsbDevices"); }
		}

		public static string UserAssist
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_UserAssist"); }
		}

		public static string RegMountedDevices
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_RegMountedDevices"); }
		}

		public static string RegShutDownTime
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_RegShutDownTime"); }
		}

		public static string ComputerName
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_ComputerName"); }
		}

		/// <summary>
		/// CSDVersion and OSVersion keep their leading capitals in the key as well. Like the other
		/// members, they return only label text, not any value read from a registry.
		/// </summary>
		public static string CSDVersion
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_CSDVersion"); }
		}

		public static string DeviceAutoplay
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_DeviceAutoplay"); }
		}

		public static string EventLogLocation
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_EventLogLocation"); }
		}

		/// <summary>
		/// The key repeats the property's spelling MicrosoftResentSaveOrOpen, so the resource file
		/// must contain an entry with exactly this spelling for the lookup to reach it.
		/// </summary>
		public static string MicrosoftResentSaveOrOpen
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_MicrosoftResentSaveOrOpen"); }
		}

		public static string OSVersion
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_OSVersion"); }
		}

		public static string PrefetcherEnabled
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_PrefetcherEnabled"); }
		}

		public static string RegisteredOwner
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_RegisteredOwner"); }
		}

		public static string SystemCurrentControlSet
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_SystemCurrentControlSet"); }
		}

		public static string UserNameAndSid
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_UserNameAndSid"); }
		}

		public static string WindowsAccounts
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_WindowsAccounts"); }
		}

		/// <summary>
		/// The Utc suffix in WindowsInstallDateUtc and GoogleDriveInstallTimeUtc is part of the key
		/// only; these getters perform no date or time conversion.
		/// </summary>
		public static string WindowsInstallDateUtc
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_WindowsInstallDateUtc"); }
		}

		public static string WindowsProductId
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_WindowsProductId"); }
		}

		public static string WindowsProductName
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_WindowsProductName"); }
		}

		public static string GoogleDriveInstallTimeUtc
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_GoogleDriveInstallTimeUtc"); }
		}

		public static string WindowsTimeline
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_WindowsTimeline"); }
		}

		/// <summary>
		/// These three members follow the same pattern as the rest. Their order in the class has no
		/// effect, since each getter is independent.
		/// </summary>
		public static string ChangeDefaultFileAssociation
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_ChangeDefaultFileAssociation"); }
		}

		public static string ModifyExistingService
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_ModifyExistingService"); }
		}

		public static string ScheduledTask
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_ScheduledTask"); }
		}

		/// <summary>
		/// BamDam is kept as a single word in both name and key; it is one kind, not two separate
		/// entries.
		/// </summary>
		public static string BamDam
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_BamDam"); }
		}

		public static string Amcache
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_Amcache"); }
		}

		public static string Syscache
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_Syscache"); }
		}

		/// <summary>
		/// Only the label for this kind is returned; the getter reads no registry data and holds no
		/// credential.
		/// </summary>
		public static string Password
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_Password"); }
		}

		public static string ShimCache
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_ShimCache"); }
		}

		public static string ShimDatabases
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_ShimDatabases"); }
		}

		public static string MuiCache
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_MuiCache"); }
		}

		public static string OpenSavePidl
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_OpenSavePidl"); }
		}

		public static string SilentProcessExit
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_SilentProcessExit"); }
		}

		public static string StartupFolders
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_StartupFolders"); }
		}

		public static string Activity
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_Activity"); }
		}

		public static string DocFindSpecMRU
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_DocFindSpecMRU"); }
		}

		/// <summary>
		/// FTP is the only all-capital name in the class, and its key keeps the same casing.
		/// </summary>
		public static string FTP
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_FTP"); }
		}

		public static string FindComputerMRU
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_FindComputerMRU"); }
		}

		public static string LogonScripts
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_LogonScripts"); }
		}

		public static string PrnPortsMRU
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_PrnPortsMRU"); }
		}

		public static string ShellBag
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_ShellBag"); }
		}

		public static string Winlogon
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_Winlogon"); }
		}

		/// <summary>
		/// This is the one member whose key suffix differs from the property name. The property
		/// reads setupapidevlog in lower case without separators, while the key uses
		/// setupapi_dev_log with underscores, so a search by property name will not find the
		/// resource entry.
		/// </summary>
		public static string setupapidevlog
		{ 
			// Renaming the property to a conventional casing leaves this key untouched; the
			// underscored form is what must stay in sync with the resource entry.
			get { return LocalizationHelper.GetLocalizedStringResource("Properties_RegistryArtifactKinds_setupapi_dev_log"); }
		}
	}
}

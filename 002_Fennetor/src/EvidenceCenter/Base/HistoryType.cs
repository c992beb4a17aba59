using System;

namespace EvidenceCenter.Base
{
	/// <summary>
	/// Категория элемента истории
	/// </summary>
	public enum HistoryType
	{
		/// <summary>
		/// ICQ и другие (Miranda, Skype, ...)
		/// </summary>
		InstantMessenger,
		/// <summary>
		/// Веб-браузер (IE, Firefox)
		/// </summary>
		Browser,
		/// <summary>
		/// Почтовый клиент (Outlook, Outlook Express)
		/// </summary>
		Mail,


		/// <summary>
		/// Результат карвинга
		/// </summary>
		Carver,
		/// <summary>
		/// Фаил, перехваченныйй из сетевого трафика
		/// </summary>
		NetworkTraffic,
		/// <summary>
		/// Graphics
		/// </summary>
		Picture,
		/// <summary>
		/// Видео
		/// </summary>
		Video,
		/// <summary>
		/// Записи из реестра
		/// 
		/// Остальные элементы реестра (параметры в ключах, ссылки на глобальные ключи) никак не представлены в
		/// интерфейсе EvidenceCenter
		/// </summary>
		Registry,

		/// <summary>
		/// Зашифрованные документы
		/// </summary>
		EncryptedDocument,
		/// <summary>
		/// Документ (MS Word, ...)
		/// </summary>
		Document,
		/// <summary>
		/// Любой элемент истории
		/// </summary>
		General = UInt16.MaxValue,

		/// <summary>
		/// Members listed earlier without values take 0 to 9 in order, so explicit values here
		/// start above that range; these values are not in ascending order.
		/// </summary>
		SystemConfiguration = 25, //EvidenceCenter.Base.HistoryType.SystemConfiguration
		SystemFile = 11, //EvidenceCenter.Base.HistoryType.SystemFile
		Thumbnail = 24, //EvidenceCenter.Base.HistoryType.Thumbnail
		Timeline = 12, //EvidenceCenter.Base.HistoryType.Timeline
		SystemEventLog = 13, //EvidenceCenter.Base.HistoryType.SystemEventLog
		HashSet = 21, //EvidenceCenter.Base.HistoryType.HashSet
		MobileApps = 20, //EvidenceCenter.Base.HistoryType.MobileApps
		SocialNetworks = 17, //EvidenceCenter.Base.HistoryType.SocialNetworks
		MultiUserOnlineGames = 18, //EvidenceCenter.Base.HistoryType.MultiUserOnlineGames
		/// <summary>
		/// 19, 22 and 23 are unused in this enum.
		/// </summary>
		GeolocationArtifact = 15,
		P2P = 16, //EvidenceCenter.Base.HistoryType.P2P
		CloudFiles = 14, //EvidenceCenter.Base.HistoryType.CloudFiles
        CryptoCurrency = 26,
		All,
		AppFiles,
		ApplicationHistory,
		Audio,
		AudioFile,
		AudioFiles,
		AudioProfile,
		Bookmarks,
		BusinessContacts,
		CacheSerch,
		Call,
		CallsLog,
		CarvedData,
		Chat,
		CloudService,
		CloudStorage,
		CommonFile,
		CommonFileProfile,
		CommonFiles,
		Contact,
		ContactsIndex,
		Crypto,
		DeletedFileName,
		DeletedFlow,
		DeletedItems,
		Devices,
		DocumentArtifactsProfile,
		DocumentFile,
		Documents,
		DocumentsIndex,
		Drone,
		Drone_LogFile,
		Ebooks,
		EmbeddedData,
		EncriptionFiles,
		EncryptedFile,
		EventLog,
		Filesystem,
		Game,
		GeneralPasswords,
		Generic,
		GeoLocation,
		Geolocation,
		HashExam,
		Hashes,
		ImageFile,
		Images,
		Images_link,
		ImportSigmaResultsProfile,
		InstalledApp,
		InstalledApps,
		InstalledAppsProfile,
		Installed_Applications,
		InternetTraffic,
		Jumplist,
		KeychainProfile,
		LinkFile,
		Links,
		Mac_Wireless,
		Malware,
		MediaUsage,
		Mem,
		Messengers,
		MobileApp,
		MobileApplications,
		MobileBackup,
		Music,
		Music_link,
		Network,
		NotDefined,
		Notes,
		Notification,
		Other,
		Password,
		Photo,
		Pictures,
		Prefetch,
		RegistryArtifacts,
		RemoteConnection,
		SearchLocation,
		Sigma,
		SigmaResults,
		SigmaScanResult,
		SocialNetwork,
		SpecialAccounts,
		Storage,
		SystemEvents,
		System_LogFile,
		Telephony,
		Thumbnails,
		Undefined,
		VideoFile,
		Videos,
		Videos_link,
		VolatilityDllInfo,
		VolatilityDlls,
		VolatilityFileScan,
		VolatilityInfo,
		VolatilityMalware,
		VolatilityModules,
		WebBrowserNew,
		WebLinks,
		WebMail,
		WinPrefetch,
		WindowsApps,
		WindowsFiles,
		WindowsMalware,
		WindowsTimelineGlobalUserHistory,
		WirelessConfiguration,
		WorkSchedules,
		Yara,
		YaraScanResult,
		IPhoneBackupCloudDrive, IPhoneNative, IPhoneNativeCloudDrive, IPhoneBackupAllDomains, IPhoneLegacyBackup,
	}
}

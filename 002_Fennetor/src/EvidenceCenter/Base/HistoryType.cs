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

		// The names the history type catalog uses: the renamed types stand for the same values,
		// the types it adds follow the last value above.
		Chat = InstantMessenger,
		WebMail = Mail,
		CarvedData = Carver,
		Network = NetworkTraffic,
		EncryptedFile = EncryptedDocument,
		EventLog = SystemEventLog,
		MobileApp = MobileApps,
		SocialNetwork = SocialNetworks,
		Game = MultiUserOnlineGames,
		Geolocation = GeolocationArtifact,
		CloudService = CloudFiles,
		Crypto = CryptoCurrency,
		Audio = 27,
		Call = 28,
		CommonFile = 29,
		Contact = 30,
		Drone = 31,
		EmbeddedData = 32,
		InstalledApp = 33,
		Other = 34,
		Password = 35,
		Sigma = 36,
		VolatilityDlls = 37,
		VolatilityFileScan = 38,
		VolatilityInfo = 39,
		VolatilityMalware = 40,
		VolatilityModules = 41,
		Yara = 42,
	}
}

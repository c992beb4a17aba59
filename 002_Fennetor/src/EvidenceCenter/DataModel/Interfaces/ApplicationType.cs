namespace EvidenceCenter.DataModel.Interfaces
{
    /// <summary>
    /// The application that the data came from
    /// </summary>
    public enum ApplicationType
    {
        /// <summary>
        /// Data from QIWI on Android
        /// </summary>
        AndroidQiwi = 1,

        /// <summary>
        /// Get taxi station history
        /// </summary>
        GetTaxi = 2,

        /// <summary>
        /// Note was taken with iOS Notes app
        /// </summary>
        IPhoneNotes = 3,

        /// <summary>
        /// Note was taken with Evernote for Android
        /// </summary>
        AndroidEvernote = 4,

        /// <summary>
        /// Task was created in any.do
        /// </summary>
        AndroidAnydo = 5,

        /// <summary>
        /// Calendar event is Android Calendar
        /// </summary>
        AndroidCalendar = 6,

        /// <summary>
        /// Calendar event is iPhone Calendar
        /// </summary>
        IPhoneCalendar = 7,

        /// <summary>
        /// Phone call was taken from iOS Phone app
        /// </summary>
        IPhoneCall = 8,

        /// <summary>
        /// Phone call was taken from Android phone app
        /// </summary>
        AndroidCall = 9,

        /// <summary>
        /// SMS was taken from Android Message app
        /// </summary>
        AndroidSms = 10,

        /// <summary>
        /// SMS was taken from iOS Message app
        /// </summary>
        IPhoneSms = 11,

        /// <summary>
        /// Voice mail was taken from iOS phone app
        /// </summary>
        IPhoneVoiceMail = 12,

        /// <summary>
        /// Swarm data was taken from Android Swarm.dat file
        /// </summary>
        AndroidSwarmFile = 13,

        /// <summary>
        /// Contact was taken from Android data folder
        /// </summary>
        AndroidContact = 14,

        /// <summary>
        /// Contact was taken from iOS data folder
        /// </summary>
        IPhoneContact = 15,

        /// <summary>
        /// This is a LinkedIn data from Android Shared Preference
        /// </summary>
        AndroidLinkedIn = 16,

        /// <summary>
        /// This is a Foursquare data from Android database
        /// </summary>
        AndroidFourSquare = 17,

        /// <summary>
        /// Call is from Blackberry
        /// </summary>
        BlackberryCall = 18,

        /// <summary>
        /// SMS is from Blackberry
        /// </summary>
        BlackberrySms = 19,

        /// <summary>
        /// Contact is from Blackberry
        /// </summary>
        BlackberryContact = 20,

        /// <summary>
        /// Calendar event is from Blackberry
        /// </summary>
        BlackberryCalendar = 21,

        /// <summary>
        /// Task data is from Blackberry
        /// </summary>
        BlackberryTask = 22,

        /// <summary>
        /// Data is from Android Tinder
        /// </summary>
        AndroidTinder = 23,

        /// <summary>
        /// Sina Weibo on Android post
        /// </summary>
        AndroidSinaWeibo = 24,

        /// <summary>
        /// Whisper on Android post
        /// </summary>
        AndroidWhisper = 25,

        /// <summary>
        /// Zello on Android transmission
        /// </summary>
        AndroidZello = 26,

        /// <summary>
        /// Tinder on iPhone data
        /// </summary>
        IPhoneTinder = 27,

        /// <summary>
        /// Zello on iPhone transmission
        /// </summary>
        IPhoneZello = 28,

        /// <summary>
        /// Whisper on iPhone data
        /// </summary>
        IPhoneWhisper = 29,

        /// <summary>
        /// Pinterest data is from Android device
        /// </summary>
        AndroidPinterest = 30,

        /// <summary>
        /// Instagram data from Android
        /// </summary>
        AndroidInstagram = 31,

        /// <summary>
        /// Application is installed on Android device
        /// </summary>
        AndroidInstalledApp = 32,

        /// <summary>
        /// Richnote note taken on Android device
        /// </summary>
        AndroidRichnote = 33,

        /// <summary>
        /// Wifi connection on iPhone
        /// </summary>
        IPhoneWifiConnection = 34,

        /// <summary>
        /// IP connection on iPhone
        /// </summary>
        IPhoneIpConnection = 35,

        /// <summary>
        /// Wifi connection on Android
        /// </summary>
        AndroidWifiConnection = 36,

        /// <summary>
        /// Pokemon GO on Android
        /// </summary>
        AndroidPokemonGo = 37,

        /// <summary>
        /// Pokemon GO on iPhone
        /// </summary>
        IphonePokemonGo = 38,

        /// <summary>
        /// Uber Android
        /// </summary>
        AndroidUber = 39,

        /// <summary>
        /// Evernote Mac
        /// </summary>
        MacEvernote = 40,

        /// <summary>
        /// Contact came from Mac
        /// </summary>
        MacContact = 41,

        /// <summary>
        /// Any.do iPhone
        /// </summary>
        IPhoneAnydo = 42,

        /// <summary>
        /// Zalo Android
        /// </summary>
        AndroidZalo = 43,

        /// <summary>
        /// Evernote iPhone
        /// </summary>
        IPhoneEvernote = 44,

        /// <summary>
        /// Bitcoin Core app
        /// </summary>
        BitcoinCore = 45,

        /// <summary>
        /// Bitcoin Armory app
        /// </summary>
        BitcoinArmory = 46,

        /// <summary>
        /// Gettaxi Android
        /// </summary>
        AndroidGettaxi = 47,

        /// <summary>
        /// Android Bitcoin Wallet
        /// </summary>
        AndroidBitcoinWallet = 48,

        /// <summary>
        /// Android Bitcoin.com Wallet
        /// </summary>
        AndroidBitcoincomWallet = 49,

        /// <summary>
        /// Jaxx wallet
        /// </summary>
        Jaxx = 50,

        /// <summary>
        /// Richnote iPhone's data
        /// </summary>
        IPhoneRichnote = 51,

        /// <summary>
        /// Google Maps iOS
        /// </summary>
        IPhoneGoogleMaps = 52,

        /// <summary>
        /// LiveMe iOS
        /// </summary>
        IPhoneLiveMe = 53,

        /// <summary>
        /// Uber iOS
        /// </summary>
        IPhoneUber = 54,

        /// <summary>
        /// Swarm data from Android folder
        /// </summary>
        AndroidSwarmFolder = 55,

        /// <summary>
        /// YahooMail iPhone
        /// </summary>
        IPhoneYahooMail = 56,

        /// <summary>
        /// Data from Swarm activities
        /// </summary>
        AndroidSwarmActivities = 57,

        /// <summary>
        /// KateMobile Android
        /// </summary>
        AndroidKateMobile = 58,

        /// <summary>
        /// Yandex.Taxi Android
        /// </summary>
        AndroidYandexTaxi = 59,

        /// <summary>
        /// Telegram Desktop
        /// </summary>
        TelegramDesktop = 60,

        /// <summary>
        /// Snapchat iPhone
        /// </summary>
        IPhoneSnapchat = 61,

        /// <summary>
        /// Android GMS Wifi connection
        /// </summary>
        AndroidGMSWifiConnection = 62,

        /// <summary>
        /// iPhone Notesapp
        /// </summary>
        IPhoneNoteStore = 63,

        /// <summary>
        /// Log data from Android. As with every member here, the number is set explicitly, so new
        /// members should take the next unused value rather than renumber existing ones: any code
        /// that stores or compares the numeric value would otherwise map it to a different
        /// application. No member has the value 0, so default(ApplicationType), or a field that was
        /// never assigned, equals none of the named applications.
        /// </summary>
        AndroidLog = 64,

        /// <summary>
        /// Call history from iOS 11
        /// </summary>
        Ios11Call = 65,

        /// <summary>
        /// Installed app iOS
        /// </summary>
        IosInstalledApp = 66,
        /// <summary>
        /// Memo app on Android
        /// </summary>
        AndroidMemoApp = 67,

        /// <summary>
        /// Google Maps Android
        /// </summary>
        AndroidGoogleMaps = 68,

        /// <summary>
        /// Maps Windows 10
        /// </summary>
        Windows10Maps = 69,

        /// <summary>
        /// Gettaxi iPhone
        /// </summary>
        IPhoneGettaxi = 70,

        /// <summary>
        /// iPhone frequently visited location
        /// </summary>
        IosFrequentLocations = 71,

        /// <summary>
        /// Mi Fit app data from Android
        /// </summary>
        AndroidMiFit = 72,

        /// <summary>
        /// Fitbit data from Android
        /// </summary>
        AndroidFitbit = 73,

        /// <summary>
        /// Draugiem data from Android
        /// </summary>
        AndroidDraugiem = 74,

        /// <summary>
        /// TeamViewer
        /// </summary>
        TeamViewer = 75,

        /// <summary>
        /// Share it data
        /// </summary>
        IPhoneShareIt = 76,

        /// <summary>
        /// FaceTime 
        /// </summary>
        IPhoneFaceTime = 77,

        /// <summary>
        /// Apple CarPlay
        /// </summary>
        IPhoneCarPlay = 78,

        /// <summary>
        /// Ctrip from Android
        /// </summary>
        AndroidCtrip = 79,

        /// <summary>
        /// Sharepoint from   Android
        /// </summary>
        AndroidSharepoint = 80,

        /// <summary>
        /// Google Translate
        /// </summary>
        GoogleTranslate = 81,

        /// <summary>
        /// Instagram from iPhone
        /// </summary>
        IPhoneInstagram = 82,

		/// <summary>
		/// Facebook Messenger Lite from iOS
		/// </summary>
		IPhoneFacebookMessengerLS = 83,

        /// <summary>
        /// Health app iOS
        /// </summary>
        IPhoneHealth = 84,

        /// <summary>
        /// Skout app
        /// </summary>
        IPhoneSkout = 85,

        /// <summary>
        /// iPhone Garmin
        /// </summary>
        IPhoneGarmin = 86,

        /// <summary>
        /// Snapchat from Android
        /// </summary>
        AndroidSnapchat = 87,

        /// <summary>
        /// Google Keep from Android
        /// </summary>
        AndroidGoogleKeep = 88,

        /// <summary>
        /// Data from Evernote 10 Android
        /// </summary>
        AndroidEvernote10 = 89,

        /// <summary>
        /// Data from Android Imgur app
        /// </summary>
        AndroidImgur = 90,

        /// <summary>
        /// AllTrails data from Android
        /// </summary>
        AndroidAllTrails = 91,

        /// <summary>
        /// WhatsApp web sessions data from Android
        /// </summary>
        AndroidWhatsAppWebSessions = 92,

        /// <summary>
        /// Zoom data from Android
        /// </summary>
        AndroidZoom = 93,

        /// <summary>
        /// Samsung Notes data from Android
        /// </summary>
        AndroidSamsungNotes = 94,

        /// <summary>
        /// Twitter from iPhone
        /// </summary>
        IPhoneTwitter = 95,

        /// <summary>
        /// SIM card reader information
        /// </summary>
        SimReader = 96,

        /// <summary>
        /// Geofences from iPhone
        /// </summary>
        IPhoneGeoFences = 97,

        /// <summary>
        /// Google Duo from Android
        /// </summary>
        AndroidGoogleDuo = 98,

        /// <summary>
        /// LinkedIn data from iPhone
        /// </summary>
        IPhoneLinkedIn = 99,

        /// <summary>
        /// Sango (from Tango) data from Android
        /// </summary>
        AndroidSango = 100,

        /// <summary>
        /// Facebook Checkins from Android
        /// </summary>
        AndroidFacebookCheckins = 101,

        /// <summary>
        /// Threema from Android
        /// </summary>
        AndroidThreema = 102,

        /// <summary>
        /// Yuneec
        /// </summary>
        Yuneec = 103,

        /// <summary>
        /// ArduPilot Dji
        /// </summary>
        ArduPilotDji = 104,

        /// <summary>
        /// Dji
        /// </summary>
        Dji = 105,

        /// <summary>
        /// Parrot
        /// </summary>
        Parrot = 106,

        /// <summary>
        /// Qy Sea
        /// </summary>
        QySea = 107,

        /// <summary>
        /// Pinterest iPhone
        /// </summary>
        IPhonePinterest = 108,

        /// <summary>
        /// Ryze Tello	
        /// </summary>
        RyzeTello = 109,

        /// <summary>
        /// Sense Fly
        /// </summary>
        SenseFly = 110,

        /// <summary>
        /// Sky Viper
        /// </summary>
        SkyViper = 111,

        /// <summary>
        /// Skydio
        /// </summary>
        Skydio = 112,

        /// <summary>
        /// Samsung Gallery on Android
        /// </summary>
        AndroidSgallery = 113,
	    
        /// <summary>
        /// Dropbox on Android
        /// </summary>
        AndroidDropbox = 114,

		/// <summary>
		/// Threads on iPhone
		/// </summary>
		IPhoneThreads = 115,

		/// <summary>
		/// Biome on iPhone
		/// </summary>
		IPhoneBiome = 116,
        AndroidAnyDo,
        Any,
        AnyDo,
        AppAccount,
        AppleContacts,
        Arroyo,
        Badoo,
        Calendar,
        CallHistory,
        Cloud,
        Conduit,
        Contacts,
        ContactsDB,
        CtChat,
        Ctrip,
        DJI,
        DJIGo,
        DatabaseApp,
        DatingMessenger,
        DatingNetwork,
        DeprecatedGps,
        Discord,
        DjiAssistant2,
        DjiFlightRecord,
        DjiGo,
        Draugiem,
        DroneFlightLog,
        EmptyData,
        EventsInfo,
        EverNote,
        EverNote_Notebook,
        Evernote,
        ExodusWallet,
        FaceTime,
        Facebook,
        FacebookContact,
        FacebookMessages,
        FacebookMessages_FacebookLite,
        FacebookMessages_MessengerLite,
        FacebookMessenger,
        FacebookMessenger_Stories,
        Fitbit,
        FlipboardAlt,
        FlybyPro,
        Foursquare,
        FoursquarePilgrim,
        GPS,
        GarminConnect,
        GeolocationData,
        Gettaxi,
        Gettaxi_Driver,
        GoogleDuo,
        GoogleKeep,
        GoogleMaps,
        GooglePlus,
        HideSecrets,
        HistoryDb,
        Historymap,
        Imgur,
        Instagram,
        Instagram_Stories,
        InstalledApps,
        IosInstalledApps,
        IpBehaviorInfo,
        KakaoTalk,
        KateMobile,
        LinkedIn,
        Linkedin,
        LinkedinMessages,
        Locationd,
        MailRuMessenger,
        MailRugo,
        Messaging,
        Messenger,
        MessengerApp,
        MessengerDatabase,
        MicrosoftBingHistory,
        MicrosoftBingHistoryIOS,
        Mifit,
        MiscellaneousWallet,
        MissionPlanner,
        Net,
        NetHistory,
        Notebooks,
        Notepad,
        Notes,
        NotesOrganizer,
        Official_maps_me,
        OkContact,
        OkGifts,
        OkMessages,
        Origin,
        Ozon,
        PaymentSystem,
        Phone,
        PhoneGo,
        Pinterest,
        Platformo,
        Pokemonwp,
        ProfileInfo,
        ProxyConnections,
        Qiwi,
        RemoteIdControllerApp,
        SamsungMessages,
        SamsungStickers,
        SamsungStickers_Ugc,
        SecureVault,
        SecurityGps,
        SignificantLocations,
        SinaWeibo,
        Skout,
        Sms,
        SmsBackup,
        Snapchat,
        SoDropboxV1,
        SqJourney,
        Swarm,
        SystemDict,
        Telegram,
        TelegramChat,
        Threema,
        Tinder,
        TinderChat,
        TinderContact,
        ToDo,
        Translator,
        TtlHistory,
        Uber,
        UberDriver,
        Uber_Eats,
        Uber_InDrive,
        UserDict,
        Username,
        Viber,
        ViberContact,
        Vkontakte,
        VkontakteContact,
        Voicemail,
        WeatherData,
        WhatsApp,
        WhatsAppApp,
        WhatsAppContact,
        WhatsApp_Beta,
        Whisper,
        WhisperContact,
        WiFi,
        WiFiConfigurationEx,
        YandexTaxi,
        Yandex_Taxi,
        Yandex_Taxi_Contact,
        YoutubeSearchHistory,
        Zalo,
        ZaloX,
        Zello,
        ZelloContact,
        Zoom,
        RichNote,
        AppleMaps,
        Threads,
        Health,
        PokemonGo,
        GeoFence
        }
}

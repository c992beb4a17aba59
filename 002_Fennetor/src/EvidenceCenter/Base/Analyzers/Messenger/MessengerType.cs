/*
 * Enumerates messenger and chat data sources (desktop clients, Mac and Linux builds, Android and
 * iPhone apps, and some call, SMS, contact and calendar stores) as one integer-backed enum. Most
 * values come from position: Unknown is 0 and each member without a value takes the previous value
 * plus one, so IcqOld is 1, Yahoo 5 and Skype 10. Explicit values restart the count at 171, 1001,
 * 1005, 1007, 1010, 1012 and 1019. The closing block pins 1020 to 1026, 0xFFFE and 0xFFFF. Several
 * names share one value, so once a value is stored or converted the enum cannot tell those names
 * apart.
 */
using System;

namespace EvidenceCenter.Base.Analyzers.Messenger
{
    /// <summary>
    /// Because most values are positional, inserting a member renumbers every implicit member after
    /// it up to the next explicit value. For example, inserting one just above Sim makes Sim 10 and
    /// Skype 11, so Messenger10, fixed at 10, would then equal Sim, while AndroidIcq5_12 stays 171.
    /// </summary>
    public enum MessengerType
    {
        /// <summary>
        /// Unknown is 0, so it is default(MessengerType) and the value of any unset field of this
        /// type; None, at 0xFFFF, is a different value.
        /// </summary>
        Unknown,

        IcqOld,
        Icq2003b,
        Icq4_5,
        Icq6,

        Yahoo,

        AndRq,

        Miranda,

        Qip,

        Sim,

        Skype,

        Aim,

        Msn,
        MySpace,

        Hello,

        Trillian,

        QQ,

        QipInfium,

        Digsby,

        Virtus,

        MailRuAgent,

        MailRuAgent5,

        Icq6Lite,

        Skype4,

        Pidgin,

        SkypeChatSyncAnalyzer,

        QQ2009,

        GaduGadu,

        Jabber,

        Irc,

        Qutim,
        /// <summary>
        /// The enum has no Flags attribute, so AllMessengers is just the value 31, not a union of
        /// the other members, and combining members with | gives no meaningful value.
        /// </summary>
        AllMessengers,
        Xmpp,

        mIRC,

        Gajim,

        Nimbuzz,

        Em,

        Adium,

        Facebook,

        GaduGadu10,

        InstantBird,

        Fire,

        MercuryMac,
        IcqMac,
        iChat,
        YahooMac,

        Brosix,

        aMSN,

        Jitsi,

        JClaim,

        Kadu,

        xChat,

        Snak,

        Ircle,

        MailRuAgentMac,
        TrillianMac,

        ooVoo,

        TeamViewerChat,
        TeamViewer,

        KopeteLinux,
        EmeseneLinux,
        PsiLinux,
        EmpathyLinux,

        MobileDevice,

        MailRuAgent6,

        Icq8,

        AimMac,
        AimMac8,

        InstantBird1_4,

        Viber,

        MailRuAgentWin8,

        IPhoneWhatsApp,

        MailRuAgent6_2,

        Icq8_2,

        IcqWin8,

        KMess,

        ooVoo3_6,

        BrosixWin,

        QipContactBackup,

        ViberWin8,

        LineWin8,

        Icq8_2MailRuAgent6_2,

        AndroidICQ5_5,

        AndroidZello,

        ChatZilla,

        Zello,

        AndroidWhatsApp,
        AndroidWhatsAppCrypt,

        AndroidFacebook,

        AndroidViber,

        AndroidLine,

        AndroidCall,

        AndroidSms,

        AndroidVkontakte,

        AndroidYahooMessenger,

        AndroidFring,

        AndroidKik,

        AndroidMeowChat,

        PsiWin,

        AndroidTextPlus,

        AndroidTouch,

        AndroidEbuddy,
        AndroidEbuddyXMS,

        AndroidTextie,

        AndroidTextMe,

        AndroidXabber,

        AndroidTwitter,

        AndroidOdnoklassniki,

        AndroidGrindr,
        AndroidooVoo,

        AndroidMailRuAgent,
        AndroidMailRuAgent3_4,

        AndroidHangouts,

        AndroidChatON,

        AndroidCommFort,

        AndroidTinder,

        AndroidLinkedIn,
        AndroidTumblr,
        AndroidSinaWeibo,

        AndroidEvernote,

        AndroidKakaoTalk,

        AndroidTelegram,

        Vipole,

        AndroidSnapchat,
        AndroidContact,

        IPhoneSms,
        IPhoneCall,
        IPhoneContact,
        IPhoneFring,
        IPhoneKik,
        IPhoneEbuddyXMS,
        IPhoneViber,
        IPhoneICQ,
        IPhoneLine,
        IPhoneTextMe,
        IPhoneYahooIm,
        IPhonePaltalk,
        IPhoneOdnoklassniki,
        IPhoneHeyTell,
        IPhoneTouch,

        IphoneIcqAndMailRuAgent,

        AndroidGrowlr,
        IPhoneGrindr,

        AndroidAim,

        Messages,

        AndroidBBM,

        AndroidFoursquare,

        IPhoneBrosix,

        AndroidVkontakte3_10,

        IPhoneNotes,

        IPhoneVoicemail,

        AndroidFireChat,

        IPhoneCalendar,
        AndroidCalendar,

        IPhoneFireChat,

        AndroidAndIPhoneTango,

        AndroidMeetMe,
        IPhoneMeetMe,

        AndroidImPlus,
        IPhoneImPlus,

        AndroidWhisper,

        AndroidQIWIWallet,

        AndroidVoxer,

        IPhoneChatOn,
        IPhoneooVoo,

        AndroidGooglePlus,

        IPhoneKakaoTalk,

        AndroidBadoo,

        AndroidAnydo,

        AndroidBrosix,

        /// <summary>
        /// The explicit 171 fixes this member's value whatever the count above reaches, and
        /// AndroidSwarm through WindowsSlack continue from 172.
        /// </summary>
        AndroidIcq5_12 = 171,

        AndroidSwarm,

        IPhoneMeowChat,

        AndroidWamba,

        AndroidNextPlus,
        IPhoneNextPlus,

        IPhoneWeChat,

        BlackberryCall,
        BlackberrySms,
        BlackberryContact,

        IPhoneTinder,
        IPhoneZello,
        IPhoneWhisper,

        AndroidPinterest,

        AndroidWeChat,

        IPhoneSkype,

        Icq10,

        AndroidImo,
        IPhoneImo,

        AndroidHeyTell,
        AndroidPaltalk,

        Gigatribe,

        MacEvernote,
        MacContact,

        AndroidZalo,

        IPhoneGrowlr,
        IPhoneTumblr,
        IPhoneTextie,
        IPhoneTextPlus,
        IPhoneTwitter,

        AndroidSlack,

        AndroidYouMagic,
        IphoneLiveMe,

        AndroidKateMobile,

        AndroidSignal,

        AndroidInstagramDirect,

        AndroidTextMe3_9,

        IPhoneFacebookMessenger,

        AndroidLog,

        Ios11Call,

        IPhoneTelegram,

        AndroidYapChat,
        IPhoneYapApp,

        AndroidVkCoffee,

        AndroidTelegramX,

        IPhoneHangouts,

        AndroidTox,

        AndroidYubo,

        FacebookMessenger,

        IPhoneChatSecure,

        AndroidIcq9_23,

        IPhoneSlack,

        IPhoneCoverMe,

        IPhoneVkontakte,

        WindowsSlack,

        /// <summary>
        /// From here values jump to the 1001 range; GTalk, given no value, becomes 1002, the same
        /// number as Messenger1002 below.
        /// </summary>
        Meebo = 1001,

        GTalk,

        YaOnline = 1005,

        Bebo = 1007,

        MessengerPlus = 1010,

        Orkut = 1012,

        WorldOfWarcraft,

        Karos,

        Lineage,

        Flickr,

        YandexDisk,

        NateOn = 1019,

        /// <summary>
        /// SkypeLocalDb through SkypeLevelDb take 1020 to 1024 by position, the numbers YapChat
        /// through iMessage receive explicitly at the end, so each pair compares equal.
        /// IPhoneTikTok and AndroidTikTok likewise share 1025 and 1026 with AdiumLogs and
        /// AppDatabase.
        /// </summary>
        SkypeLocalDb,
        Win10Skype,
        Android8Skype,
        /// <summary>
        /// Obsolete applies to this name only; MSNMessenger, explicitly 1023 like aMSNMac here,
        /// carries no such mark.
        /// </summary>
        [Obsolete("Is replaced with 'aMsn'. To be removed in the future")]
        aMSNMac,
        SkypeLevelDb,

        IPhoneTikTok,
        AndroidTikTok,

        AndroidChaatz,

        IPhoneFaceTime,

        IPhoneCarPlay,

        IosYubo,

        AndroidSkout,

        AndroidHotOrNot,

        IPhoneInstagram,

        AndroidCtrip,

        IPhoneTamTam,
        AndroidTamTam,

        AndroidLikee,

        IPhoneSignal,

        IPhoneZangi,

        IPhoneLikee,

        IPhoneFacebookMessengerLS,

        IPhoneConfide,

        IPhoneWickrMe,

        IPhoneSnapchat,

        IPhoneSkout,

        AndroidWickrMe,
        WindowsWickrMe,
        DesktopWickrMe,

        IPhoneGroupMe,

        IcqLinux,

        AndroidMegaChat,

        AndroidGoogleWorkSpace,

        AndroidImgur,

        AndroidWhatsAppBusiness,
        AndroidWhatsAppBusinessCrypt,

        AndroidAllTrails,

        AndroidYalla,

        IPhoneLinkedIn,

        AndroidZangi,

        AndroidSango,

        AndroidStarChat,

        IPhoneMsTeams,

        IPhonePinterest,

        IPhoneThreads,

        /// <summary>
        /// This block continues by position after IPhoneThreads at 1064, so AIM is 1065 and each
        /// following name adds one, ending with whatsappU at 1199. AIM is a separate value from
        /// Aim, which is 11, since enum names are case-sensitive.
        /// </summary>
        AIM,
        AccountManager,
        Agent,
        Aol,
        AppLab,
        BBM,
        Babel,
        Badoo,
        Bubbly,
        CallBar,
        Catch,
        ChatSecureApp,
        ChatonApp,
        ChatsDatabase,
        Confide,
        DUST,
        DialogsMessenger,
        EBuddy,
        EBuddyLive,
        ES6,
        Fetion,
        Firechat,
        Fring,
        FringActivities,
        GigaTribe,
        Grindr,
        GrindrMessenger,
        GroupMe,
        Growlr,
        Hangouts,
        HeyTell,
        HistoryDatabase,
        ICQ,
        ICQAgentQIP,
        IMO,
        IM_MESSENGER_TUMBLR,
        IM_MESSENGER_VK,
        IMessageV11,
        IcqV2000_2005b,
        Im,
        ImPlus,
        Imo,
        /// <summary>
        /// KAKAOTALK, KakaoTalk and Kakaotalk are three members with three consecutive values,
        /// because names that differ only in case are distinct. The same holds for pairs such as
        /// IMO and Imo or LINE and Line.
        /// </summary>
        KAKAOTALK,
        KakaoTalk,
        Kakaotalk,
        Karere,
        Kik,
        KikMessages,
        Kopete,
        LINE,
        Lalamove,
        LifeSpace,
        Line,
        LogMe,
        Logs,
        Lync,
        MRA,
        MailRu,
        Mail_Ru,
        MambaMessenger,
        Meetme,
        MeetmeICloud,
        MessageAgent,
        Miliao,
        Minus,
        MySpaceIM,
        NaverLine,
        OK,
        Ocs,
        Odnoklassniki,
        OpenGardenChat,
        OpenPhone,
        Paltalk,
        Path,
        Pixi,
        Psi,
        QIP,
        RvMessenger,
        Signal,
        SignalDesktop,
        SignalFiles,
        Skout,
        SkypeModern,
        SkypeSpacesDogfood,
        SkypeSpacesIos,
        Slack,
        Snapchat,
        SnapchatAndroidNew,
        SnapchatMac,
        SpotBros,
        SqlMessage,
        Tango,
        Telegram,
        TelegramDesktop,
        TelegramWin,
        TelegramWindowsStore,
        TelegramX,
        TencentQQ,
        TextMe,
        TextPlus,
        Textie,
        Tigon,
        Tim,
        Touch,
        Tsin,
        Tumblr,
        Unistream,
        VIBER,
        VKontakte,
        VideoLike,
        VkCoffee,
        Vkontakte,
        WICKR_ME,
        WOZ_TELEGRAM_SIDE_BY_SIDE_FORKS,
        WeChat,
        WeChatClassicBasic,
        WeChatModernBasic,
        WechatZfb,
        WhatsappPC,
        Wickr,
        XChatAqua,
        Xabber,
        YahooMessenger,
        YallaMessenger,
        Yellow,
        YuBo,
        ZALO,
        Zangi,
        nextplus,
        telegram,
        vk,
        whatsappA,
        whatsappB,
        whatsappC,
        whatsappU,
        /// <summary>
        /// A MessengerN name equals whatever member holds N: Messenger1 equals IcqOld, Messenger10
        /// equals Skype and Messenger1013 equals WorldOfWarcraft. Converting such a value to text
        /// may therefore give either name.
        /// </summary>
        Messenger1 = 1,
        Messenger10 = 10,
        Messenger1001 = 1001,
        Messenger1002 = 1002,
        Messenger1005 = 1005,
        Messenger1007 = 1007,
        Messenger101 = 101,
        Messenger1010 = 1010,
        Messenger1012 = 1012,
        Messenger1013 = 1013,
        Messenger1014 = 1014,
        Messenger1015 = 1015,
        Messenger1016 = 1016,
        Messenger1019 = 1019,
        Messenger105 = 105,
        Messenger106 = 106,
        Messenger107 = 107,
        Messenger11 = 11,
        Messenger110 = 110,
        Messenger12 = 12,
        Messenger121 = 121,
        Messenger125 = 125,
        Messenger126 = 126,
        Messenger13 = 13,
        Messenger15 = 15,
        Messenger165 = 165,
        Messenger17 = 17,
        Messenger18 = 18,
        Messenger19 = 19,
        Messenger191 = 191,
        Messenger192 = 192,
        Messenger201 = 201,
        Messenger208 = 208,
        Messenger21 = 21,
        Messenger22 = 22,
        Messenger24 = 24,
        Messenger25 = 25,
        Messenger33 = 33,
        Messenger34 = 34,
        Messenger37 = 37,
        Messenger38 = 38,
        Messenger41 = 41,
        Messenger44 = 44,
        Messenger45 = 45,
        Messenger5 = 5,
        Messenger60 = 60,
        Messenger65 = 65,
        Messenger66 = 66,
        Messenger68 = 68,
        Messenger7 = 7,
        Messenger71 = 71,
        Messenger76 = 76,
        Messenger77 = 77,
        Messenger82 = 82,
        Messenger86 = 86,
        Messenger88 = 88,
        Messenger89 = 89,
        Messenger9 = 9,
        Messenger90 = 90,
        Messenger91 = 91,
        Messenger92 = 92,
        Messenger93 = 93,
        Messenger96 = 96,
        /// <summary>
        /// AndroidGenericMessenger (65534) and None (65535) sit at the top of the 16-bit range, far
        /// above every positional run.
        /// </summary>
        AndroidGenericMessenger = 0xFFFE,

        None = 0xFFFF,
        /// <summary>
        /// These seven follow None in the text, but their numbers fall between NateOn's 1019 and
        /// the AIM block, so ordering by value does not follow declaration order.
        /// </summary>
        YapChat = 1020,
        YouMagic = 1021,
        Jami = 1022,
        MSNMessenger = 1023,
        iMessage = 1024,
        AdiumLogs = 1025,
        AppDatabase = 1026
    }
}

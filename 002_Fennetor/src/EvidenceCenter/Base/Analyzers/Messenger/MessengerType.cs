using System;

namespace EvidenceCenter.Base.Analyzers.Messenger
{
    /// <summary>
    /// Implicit values count up from Unknown = 0, so default(MessengerType) is Unknown. Inserting a
    /// member shifts every later value up to the next explicit one.
    /// </summary>
    public enum MessengerType
    {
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
        /// Anchored at 171. Members inserted above it must keep the implicit count below 171,
        /// because C# silently accepts two names with the same value. Members after it continue
        /// from 172.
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
        /// Jumps to 1001. The run ending at WindowsSlack has to stay below this value.
        /// </summary>
        Meebo = 1001,

        /// <summary>
        /// Implicitly 1002; 1003 and 1004 stay unused because YaOnline is pinned at 1005.
        /// </summary>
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

        /// <summary>
        /// Pinned at 1019, leaving 1018 free; SkypeLocalDb follows as 1020.
        /// </summary>
        NateOn = 1019,

        SkypeLocalDb,
        Win10Skype,
        Android8Skype,
        /// <summary>
        /// Keeping this member keeps later values in place. Removing it moves SkypeLevelDb from
        /// 1024 to 1023, and every member after it down by one.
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
        /// Pinned to 0xFFFE (65534), so the implicit run before it must end below 65534.
        /// </summary>
        AndroidGenericMessenger = 0xFFFE,

        /// <summary>
        /// Pinned to 0xFFFF (65535), one above AndroidGenericMessenger.
        /// </summary>
        None = 0xFFFF
    }
}

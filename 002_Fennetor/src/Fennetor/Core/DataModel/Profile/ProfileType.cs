/*
 * Numbers profile categories with fixed explicit values, and binary serialization stores those
 * numbers, so none may be changed or reused. The core set runs 1 to 42 with 6, 13 and 18
 * unassigned, and a second set starts at 500. Names there that resemble earlier ones are separate
 * values, for example Prefetch 509 against PrefetchFile 23, and Password 510 against
 * GeneralPasswords 33. No member is 0, so default(ProfileType) matches no name.
 */
using System;

namespace Fennetor.Core.DataModel.Profile
{
    [Serializable]
    public enum ProfileType
    {
        InstantMessenger = 1,
        Browser = 2,
        MailClient = 3,
        NetworkTraffic = 4,
        InstantMessengerQQ2009 = 5,
        /// <summary>
        /// Obsolete marks only this name; Type7 below has the same value 7 and no such mark.
        /// </summary>
        [Obsolete]
        Device = 7,
        Image = 8,
        Video = 9,
        Registry = 10,
        EncryptedDocument = 11,
        Document = 12,
        LinkFile = 14,
        Thumbnail = 15,
        SystemEventLog = 16,
        CloudFile = 17,
        Application = 19,
        P2P = 20,
        JumpList = 21,
        Notification = 22,
        PrefetchFile = 23,
        WirelessConfiguration = 24,
        InstalledApp = 25,
        CommonFile = 26,
        Audio = 27,
        WindowsTimeline = 28,
        CarvedInstantMessenger = 29,
        IosInstalledApp = 30,
        RemoteConnection = 31,
        WMIEventSubscription = 32,
        GeneralPasswords = 33,
        AutorunApplication = 34,
        HashSet = 35,
        YaraScanResults = 36,
        DroneData = 37,
        SigmaResults = 38,
        VolatilityDllInfo = 39,
        VolatilityFileScan = 40,
        VolatilityMalware = 41,
        VolatilityModules = 42,
        /// <summary>
        /// From 500 on the values form a separate range with no aliases back into 1 to 42.
        /// </summary>
        Custom = 500,
        Mobile = 501,
        HashStore = 502,
        Mac_Wireless = 503,
        Undefined_Image = 504,
        WebClient = 505,
        Mail = 506,
        EventLog = 507,
        Drone = 508,
        Prefetch = 509,
        Password = 510,
        Mac_InstalledApps = 511,
        Chat = 512,
        InstalledApplication = 513,
        Autorun = 514,
        /// <summary>
        /// The plural spellings and TypeN names are aliases of existing members, for example Type21
        /// equals JumpList, 21, so they add no new values.
        /// </summary>
        WmiEventSubscriptions = WMIEventSubscription,
        Notifications = Notification,
        Thumbnails = Thumbnail,
        CloudFiles = CloudFile,
        Jumplist = JumpList,
        InstalledApps = InstalledApp,
        Type7 = Device,
        Type8 = Image,
        Type9 = Video,
        Type11 = EncryptedDocument,
        Type12 = Document,
        Type14 = LinkFile,
        Type15 = Thumbnail,
        Type16 = SystemEventLog,
        Type21 = JumpList,
        Type23 = PrefetchFile,
        Type26 = CommonFile,
        Type27 = Audio,
        Type30 = IosInstalledApp
    }
}

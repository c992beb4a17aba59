/*
 * Resolves the icon file name shown for a history category. A lookup table, built once when the
 * class is first used, maps each listed HistoryType to either a literal .ico file name or a name
 * taken from IcoHelper, and GetIconName only reads from it. A type missing from the table yields
 * an empty string rather than an exception, so callers must treat "" as no icon.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Helpers;
using System.Collections.Generic;

namespace Fennetor.Ui.Icons
{
    public static class HistoryTypeIcons
    {
        /// <summary>
        /// Several types share one icon: Links, DeletedFlow, WebLinks, DeletedFileName and
        /// NotDefined all map to "file_link.ico", and the Images_link, Videos_link and Music_link
        /// entries reuse the icon of their base type. A key listed twice here would make the
        /// collection initializer's Add throw when the class is first initialized, so each
        /// HistoryType may appear once only.
        /// </summary>
        private static readonly IReadOnlyDictionary<HistoryType, string> historyTypeToIconName = new Dictionary<HistoryType, string>
        {
            { HistoryType.Messengers, IcoHelper.ChatsIco },
            { HistoryType.Browser, IcoHelper.BrowsersIco },
            { HistoryType.CacheSerch, "serch_other.ico" },
            { HistoryType.Mem, IcoHelper.RamIco },
            { HistoryType.Images, "images.ico"},
            { HistoryType.Videos, "videos.ico"},
            { HistoryType.Music, IcoHelper.AudioProfileIco },
            { HistoryType.EncriptionFiles, "encrypted_files.ico"},
            { HistoryType.DocumentsIndex, IcoHelper.DocumentIco},
            { HistoryType.Links, "file_link.ico"},
            { HistoryType.DeletedFlow, "file_link.ico"},
            { HistoryType.System_LogFile, IcoHelper.SystemEventLogIco},
            { HistoryType.MobileBackup, IcoHelper.MobileDeviceBackupsIco},
            { HistoryType.Images_link, "images.ico"},
            { HistoryType.Videos_link, "videos.ico"},
            { HistoryType.Music_link, IcoHelper.AudioProfileIco},
            { HistoryType.Storage, IcoHelper.MobileDeviceBackupsIco},
            { HistoryType.AppFiles, "application.ico"},
            { HistoryType.WinPrefetch, IcoHelper.TimelineIco},
            { HistoryType.WebLinks, "file_link.ico"},
            { HistoryType.CallsLog, IcoHelper.CallsIco},
            { HistoryType.DeletedFileName, "file_link.ico"},
            { HistoryType.Documents, IcoHelper.FileIco},
            { HistoryType.AudioFiles, "audios.ico"},
            { HistoryType.ContactsIndex, IcoHelper.ContactsIco},
            { HistoryType.SpecialAccounts, IcoHelper.MailIco},
            { HistoryType.Mail, IcoHelper.MailIco},
            { HistoryType.NotDefined, "file_link.ico"},
            { HistoryType.HashExam, IcoHelper.HashIco},
            { HistoryType.Malware, IcoHelper.MalwareIco},
            { HistoryType.InternetTraffic, IcoHelper.SigmaIco},
            { HistoryType.Drone_LogFile, IcoHelper.DroneIco},
            { HistoryType.WindowsApps, IcoHelper.ApplicationsIco},
            { HistoryType.WindowsFiles, IcoHelper.FileIco},
            { HistoryType.WindowsMalware, IcoHelper.MalwareIco},
            { HistoryType.RegistryArtifacts, IcoHelper.RegistryArtifactsIco}
        };
        /// <summary>
        /// TryGetValue avoids a KeyNotFoundException for an unlisted type. For example,
        /// HistoryType.Mail returns IcoHelper.MailIco, while an enum value absent from the table
        /// returns string.Empty.
        /// </summary>
        public static string GetIconName(HistoryType historyType) {
            if (historyTypeToIconName.TryGetValue(historyType, out var iconName)) {
                return iconName;
            }
            return string.Empty;
        }
    }
}

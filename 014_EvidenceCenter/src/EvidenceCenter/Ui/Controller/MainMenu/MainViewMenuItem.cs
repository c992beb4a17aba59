/*
 * Bit flags for main menu items, with named combinations for write operations, export operations
 * and all items.
 */
using System;

namespace EvidenceCenter.Ui.Controller.MainMenu
{
    /// <summary>
    /// Enum containing main menu items
    /// </summary>
    [Flags]
    public enum MainViewMenuItem
    {
        About = 1 << 0,
        LicenseInformation = 1 << 1,
        TaskManagerItem = 1 << 2,
        HelpSeparator1 = 1 << 3,
        HelpSeparator2 = 1 << 4,
        FileExplorerItem = 1 << 5,
        File = 1 << 6,
        Edit = 1 << 7,
        Tools = 1 << 8,
        View = 1 << 9,
        Acquisition=1<<10,
        HelpOfflineItem=1<<11,
        ExportToLace = 1 << 12,
        CreateKeyDictionary = 1 << 13,
        /// <summary>
        /// None is bit 14, not 0, so it behaves as one more flag. A combination with no bits set is
        /// 0 and has no name.
        /// </summary>
        None = 1 << 14,

        /// <summary>
        /// Acquisition (1024) combined with CreateKeyDictionary (8192) gives 9216.
        /// </summary>
        WriteOperations= Acquisition | CreateKeyDictionary,
        ExportOperations = ExportToLace,
        /// <summary>
        /// ~0 is -1 with all 32 bits set, so All includes None and the unused bits 15 to 31, and
        /// All.HasFlag(None) is true.
        /// </summary>
        All = ~0,
    }
}

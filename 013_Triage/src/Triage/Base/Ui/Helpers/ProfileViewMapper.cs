/*
 * Groups profiles into categories by history type for display, and maps each category to a caption
 * and an icon name, with Undefined standing for user-profile data sources.
 */
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Helpers;
using EvidenceCenter.Ui.WPF.Localization;

namespace Triage.Base.Ui.Helpers
{
    public static class ProfileViewMapper
    {
        /// <summary>
        /// User profiles always fall into the Undefined group whatever their HistoryType; every
        /// other profile goes to the category the catalog finds.
        /// </summary>
        public static IEnumerable<IGrouping<HistoryType, IProfile>> GroupByHistoryType(this IEnumerable<IProfile> profiles) =>
            profiles.GroupBy(profile => profile.KeyAbstractionType == KeyAbstractionType.UserProfile ? HistoryType.Undefined : HistoryTypeCatalog.FindCategory(profile.HistoryType));

        public static string DisplayName(this HistoryType historyType)
        {
            return historyType == HistoryType.Undefined ? Locale.PropertiesTerms.DataSources : HistoryTypeCatalog.GetDisplayName(historyType);
        }

        public static string IconName(this HistoryType historyType)
        {
            return historyType == HistoryType.Undefined ? IcoHelper.ArchiveIco : IcoHelper.GetIconName(historyType);
        }
    }
}

/*
 * Immutable holder that ties a count result to the tree node and file entry it belongs to;
 * FileEntryLoadingInfo.CountInfos carries a sequence of these.
 */
using Fennetor.Base.ViewDataProvider.Main;
using Fennetor.Base.ViewDataProvider.Main.Loading;
using Fennetor.Core.Model.Interfaces;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    public class CountInfoLoadingInfo
    {
        #region Properties
        public IHierarchyProvider ParentNode { get; }
        public IFileEntry FileEntry { get; }
        public ICountInfo CountInfo { get; }
        #endregion

        #region Constructor
        /// <summary>
        /// Stores the three references as given, with no null checks, so any of them may be null if
        /// the caller passes null.
        /// </summary>
        public CountInfoLoadingInfo(IHierarchyProvider parentNode, IFileEntry fileEntry, ICountInfo countInfo)
        {
            ParentNode = parentNode;
            FileEntry = fileEntry;
            CountInfo = countInfo;
        }
        #endregion
    }
}

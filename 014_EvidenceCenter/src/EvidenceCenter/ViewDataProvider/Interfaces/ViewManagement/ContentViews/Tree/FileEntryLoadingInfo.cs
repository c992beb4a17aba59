/*
 * Mutable request-and-result object for loading the children of one tree node. A caller fills in
 * the inputs (parent node, filter, expected sub node), and the loader fills in the results (loaded
 * entries, count infos, error and last-pack flags). The loader reports back through the callback
 * properties, which may be null if the caller left them unset.
 */
using System;
using System.Collections.Generic;
using Fennetor.Base.ViewDataProvider.Main;
using Fennetor.Base.ViewDataProvider.Main.Loading;
using Fennetor.Core.Model.Interfaces;
using Fennetor.Core.Model.Interfaces.FileSystem.Filter;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    public class FileEntryLoadingInfo
    {
        #region Properties
        public string ExpectedSubNode { get; set; }

        public bool HasErrors { get; set; }

        public bool IsLastPack { get; set; }

        public bool IsVirtualData { get; set; }

        public IHierarchyProvider ParentNode { get; set; }

        public IFileEntry ChildFileEntry { get; set; }

        public FileEntryLoadingInfoType UpdateType { get; set; }

        public IFileSystemFilter FileSystemFilter { get; set; }

        public IEnumerable<IFileEntry> LoadedEntries { get; set; }

        public IEnumerable<CountInfoLoadingInfo> CountInfos { get; set; }

        /// <summary>
        /// Derived from the parent node's Tag, so it is null when ParentNode is null or when its
        /// Tag is not an IFileEntry.
        /// </summary>
        public IFileEntry FileEntry => ParentNode?.Tag as IFileEntry;
        #endregion

        #region Events
        public Action<FileEntryLoadingInfo> Completed { get; set; }

        public Action<FileEntryLoadingInfo> DataReady { get; set; }

        public Action<FileEntryLoadingInfo> CountInfoReady { get; set; }

        /// <summary>
        /// Unlike the other callbacks, this one receives only a bool rather than the loading info.
        /// </summary>
        public Action<bool> ExpectedNodeFound { get; set; }
        #endregion
    }
}

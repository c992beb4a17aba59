namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    using System.Collections.Generic;
    using Fennetor.Core.Model.Interfaces.FileSystem.Filter;
    using global::Base.ViewDataProvider.Interfaces.Amazon;
    using global::Base.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;
    using EvidenceCenter.Tasks.Export.DataProvider;
    using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

    /// <summary>
    /// Represents a view model for the File tree.
    /// </summary>
    public interface IFileTreeViewModel : IBaseTreeViewModel, IVirtualizedTreeViewModel, IViewModelWithUiSettings, IExportable, IOpenCaseViewManager
    {
        /// <summary>
        /// Returns the entries the file system viewer lists for the given open case.
        /// </summary>
        IEnumerable<IFileSystemEntry> GetFileSystemEntriesForFileSystemViewer(IOpenCase openCase);
        IFileSystemEntry GetFileSystemEntryOnRoot(IOpenCase openCase);
        /// <summary>
        /// The parameter is an Amazon client despite its name, so this root does not come from an
        /// open case.
        /// </summary>
        IFileSystemEntry GetFileSystemEntryOnAmazonS3Root(IAmazonClient openCase);
        IFileSystemEntry GetFileSystemEntryOnRootLocalDisks(IOpenCase openCase);

        /// <summary>
        /// Replaces the entries shown in the tree with the given sequence.
        /// </summary>
        void SetData(
            IEnumerable<IFileSystemEntry> fileSystemEntries);

        /// <summary>
        /// Raises the DataChanged event.
        /// </summary>
        /// <param name="change">FileSystemChange value.</param>
        void DataChanged(FileSystemChange change);

        /// <summary>
        /// Selects a node by disk in case explorer.
        /// </summary>
        /// <param name="disk">Disk by which current node will be selected.</param>
        /// <param name="pathToSelect">Path to the disk folder to expand.</param>
        void SelectNode(IDisk disk, string pathToSelect);

        /// <summary>
        /// Selects a node by file system entry
        /// </summary>
        void SelectNode(IFileEntryForSelection fileSystemEntry);

        /// <summary>
        /// The filter is optional; passing null leaves the tree without one. The comparer decides
        /// when two hierarchy nodes count as the same node.
        /// </summary>
        void Initialize(string loadingIconKey, IFileTreeTaskManager taskManager, IFileSystemDataProvider dataProvider, IEqualityComparer<IHierarchyProvider> nodesComparer, IFileSystemFilter fileSystemFilter = null);
    }
}

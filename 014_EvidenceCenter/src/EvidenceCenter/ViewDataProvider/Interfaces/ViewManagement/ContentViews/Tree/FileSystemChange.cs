/*
 * Describes one change to the file tree, either as a set of changed ids with a change type or as a
 * list of newly added disks.
 */
using System.Collections.Generic;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    public class FileSystemChange
    {
        public FileSystemChangedType ChangeType { get; }
        public IEnumerable<int> ChangedIds { get; }
        /// <summary>
        /// Only the disk-list constructor sets this; the id-based constructors leave it null.
        /// </summary>
        public IEnumerable<DatasourceTreeViewNodeInfo> NewDiskInfos { get; }

        public FileSystemChange(IEnumerable<int> changedIds, FileSystemChangedType changeType)
        {
            ChangedIds = changedIds;
            ChangeType = changeType;
        }

        /// <summary>
        /// Wraps the single id in a one-element array so consumers can always enumerate ChangedIds.
        /// </summary>
        public FileSystemChange(int changedId, FileSystemChangedType changeType)
        {
            ChangedIds = new []{changedId};
            ChangeType = changeType;
        }

        /// <summary>
        /// Always marks the change as EntryAdded and leaves ChangedIds null, so consumers must
        /// check which collection is set.
        /// </summary>
        public FileSystemChange(IEnumerable<DatasourceTreeViewNodeInfo> newDiskInfos)
        {
            ChangeType = FileSystemChangedType.EntryAdded;
            NewDiskInfos = newDiskInfos;
        }
    }
}

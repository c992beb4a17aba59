/*
 * Serializable snapshot of the current tree selection, capturing the selected volume and the
 * selected entry as plain fields so the selection can be stored and restored.
 */
using System;
using Fennetor.Core.Model.Interfaces;
using Fennetor.IO.Handles;
using EvidenceCenter.Base.UI.Options;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    public class FileTreeOptions : BaseOptions
    {
        public bool IsSecondLevelDisk;
        public DeviceType SelectedDiskType;
        /// <summary>
        /// Starts at -1, so an instance built with the parameterless constructor reports no disk id
        /// until a value is assigned.
        /// </summary>
        public int SelectedDiskId = -1;

        public string SelectedDiskPath;

        public string SelectedPath;

        public bool IsDiskNodeSelected;

        public string SelectedNodeDisplayName;


        [Obsolete("For serialization only")]
        public FileTreeOptions()
        {
        }

        /// <summary>
        /// Both arguments are read directly, so neither may be null.
        /// </summary>
        public FileTreeOptions(IVolume selectedDisk, IFileEntry selectedFileSystemEntry)
        {
            // A volume counts as second level when it has a parent.
            IsSecondLevelDisk = selectedDisk.GetParent() != null;
            SelectedDiskId = selectedDisk.Id;
            SelectedDiskPath = selectedDisk.DeviceName();
            SelectedDiskType = selectedDisk.DeviceType();
            SelectedPath = selectedFileSystemEntry.Path;
            // True only when the selected entry is itself the disk node, not a file or folder on
            // it.
            IsDiskNodeSelected = selectedFileSystemEntry.EntryType == FileEntryType.Disk;
            SelectedNodeDisplayName = selectedFileSystemEntry.DisplayName;
        }
    }
}

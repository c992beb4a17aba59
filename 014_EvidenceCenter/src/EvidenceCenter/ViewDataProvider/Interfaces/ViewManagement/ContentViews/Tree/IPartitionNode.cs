namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using global::Base.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

    /// <summary>
    /// Represents a partition, that's displayed in an <see cref="IDiskPartitionNode"/>'s children.
    /// </summary>
    public interface IPartitionNode : IHierarchyProvider, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the GUID of the disk, which the partition is located on.
        /// </summary>
        Guid DiskGuid { get; }

        /// <summary>
        /// Gets or sets the marker of the partition, which is
        /// displayed in the tree node view in the UI.
        /// </summary>
        IMarker Marker { get; set; }

        /// <summary>
        /// Gets or sets the offset (in bytes) of the partition.
        /// </summary>
        long Offset { get; set; }

        /// <summary>
        /// Gets or sets the size (in bytes) of the partition.
        /// </summary>
        long Size { get; set; }

        /// <summary>
        /// Gets or sets the mount point of the partition,
        /// i.e. where it's mounted in the file system hierarchy.
        /// </summary>
        string MountPoint { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the partition is encrypted or not.
        /// </summary>
        bool IsEncrypted { get; set; }

        /// <summary>
        /// Gets a value indicating whether the partition
        /// requires decryption and cannot be processed as is.
        /// </summary>
        bool RequiresDecryption { get; }

        /// <summary>
        /// Gets a value indicating whether the partition can be processed without decryption.
        /// </summary>
        bool CanBeProcessedWithoutDecryption { get; }

        /// <summary>
        /// Gets or sets the password used to decrypt the partition.
        /// </summary>
        string Password { get; set; }

        /// <summary>
        /// Gets or sets the description of the partition.
        /// </summary>
        string PartitionDescription { get; set; }

        /// <summary>
        /// Gets or sets the size's unit of measure of the partition.
        /// </summary>
        string SizeUom { get; set; }

        /// <summary>
        /// Gets a value indicating whether this partition is a VSS free space or not.
        /// </summary>
        bool IsVolumeShadowCopy();

        /// <summary>
        /// Returns whether carving can be performed on the partition or not.
        /// </summary>
        bool CanCarve { get; }

        /// <summary>
        /// Returns whether analysis can be performed on the partition or not.
        /// </summary>
        bool CanAnalyze { get; }

        /// <summary>
        /// Gets the analysis choices.
        /// </summary>
        IReadOnlyCollection<IChoiceModelBase> AnalysisChoices { get; }

        /// <summary>
        /// Gets the carving choices.
        /// </summary>
        IReadOnlyCollection<IChoiceModelBase> CarvingChoices { get; }

        /// <summary>
        /// Gets whether partition is encrypted with simple password method or not.
        /// </summary>
        bool? IsSimpleEncryption { get; }

        /// <summary>
        /// Gets if the partition password is correct.
        /// </summary>
        bool? IsPasswordCorrect { get; }

        /// <summary>
        /// Gets whether node can update CanBeDeleted and CanBeUnassembled properties.
        /// </summary>
        bool CanUpdateOthers { get; }

        /// <summary>
        /// Creation time of the partition, exposed as a string rather than a date value, so callers
        /// get it already formatted.
        /// </summary>
        string CreateTime { get; }
    }
}

/*
 * Holds the settings for analysing one disk or volume partition, serialised with protobuf and XML,
 * and turns them into a summary string for display. Only the numeric partition ids are stored; the
 * partition objects are not serialised and are rebuilt from the ids through the feature catalog
 * the first time they are read. Assigning a partition object also updates its id and the scope.
 * HasAnythingToAnalyze combines the flags and the folder estimate to decide whether a non-carving
 * run has work to do.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Fennetor.IO;
using Fennetor.Resources;
using ProtoBuf;

namespace EvidenceCenter.Base.DataModel.Options;

[Serializable]
[ProtoContract]
public sealed class DiskPartOptions
{
	private bool isCarvingAnalysis;

	/// <summary>
	/// Only the id of each partition object is persisted; these cached objects are filled lazily by
	/// the getters below.
	/// </summary>
	[XmlIgnore]
	private IPartition _volumePartition;

	[XmlIgnore]
	private IDisk _partition;

	private bool analyzeSnapshots;

	private bool restoreRecycleBin;

	private bool recursive;

	private bool existingFiles;

	private bool nestedDataSources;

	private AllocatedSpace spaceToCarve;

	private int volumePartitionId;

	private int estimatedFolderCount;

	private DiskPartOptionsScope scope;

	private int partitionId;

	private bool archiveFiles;

	/// <summary>
	/// Excluded from binary serialisation and carries no protobuf member, so it does not survive a
	/// round trip.
	/// </summary>
	[NonSerialized]
	internal string note;

	private List<FileEntryInfo> entriesToAnalyze = new List<FileEntryInfo>();

	/// <summary>
	/// Defaults to 3. The property has no ProtoMember, so deserialising a protobuf copy leaves this
	/// value at 3.
	/// </summary>
	private int nestedAndArchiveSearchDepthLevel = 3;

	[ProtoMember(1, Name = "IsCarvingAnalysis")]
	public bool IsCarvingAnalysis
	{
		get
		{
			return isCarvingAnalysis;
		}
		set
		{
			isCarvingAnalysis = value;
		}
	}

	[XmlIgnore]
	public IPartition VolumePartition
	{
		get
		{
			// The partition is built once from the stored id, with -1 as the last argument, and
			// cached. Later id changes do not rebuild it unless the field is first set to null.
			if (_volumePartition == null)
			{
				_volumePartition = (IPartition)AppServices.FeatureCatalog.Create(KeyAbstractionType.Volumepartition, VolumePartitionId, -1);
			}
			return _volumePartition;
		}
		set
		{
			_volumePartition = value;
			if (value != null)
			{
				Scope = DiskPartOptionsScope.SpecificPartition;
				// A non-positive id on the new object leaves the stored id unchanged. For example,
				// assigning a partition with Id 0 keeps an earlier VolumePartitionId of 7.
				if (_volumePartition.Id > 0)
				{
					VolumePartitionId = _volumePartition.Id;
				}
			}
		}
	}

	[XmlIgnore]
	public IDisk Partition
	{
		get
		{
			if (_partition == null)
			{
				_partition = (IDisk)AppServices.FeatureCatalog.Create(KeyAbstractionType.Partition, PartitionId, -1);
			}
			return _partition;
		}
		set
		{
			_partition = value;
			if (value != null)
			{
				Scope = DiskPartOptionsScope.SpecificPartition;
				if (_partition.Id > 0)
				{
					PartitionId = _partition.Id;
				}
			}
		}
	}

	[ProtoMember(2, Name = "AnalyzeSnapshots")]
	public bool AnalyzeSnapshots
	{
		get
		{
			return analyzeSnapshots;
		}
		set
		{
			analyzeSnapshots = value;
		}
	}

	[ProtoMember(3, Name = "RestoreRecycleBin")]
	public bool RestoreRecycleBin
	{
		get
		{
			return restoreRecycleBin;
		}
		set
		{
			restoreRecycleBin = value;
		}
	}

	[ProtoMember(4, Name = "Recursive")]
	public bool Recursive
	{
		get
		{
			return recursive;
		}
		set
		{
			recursive = value;
		}
	}

	[ProtoMember(5, Name = "ExistingFiles")]
	public bool ExistingFiles
	{
		get
		{
			return existingFiles;
		}
		set
		{
			existingFiles = value;
		}
	}

	[ProtoMember(6, Name = "NestedDataSources")]
	public bool NestedDataSources
	{
		get
		{
			return nestedDataSources;
		}
		set
		{
			nestedDataSources = value;
		}
	}

	[ProtoMember(7, Name = "SpaceToCarve")]
	public AllocatedSpace SpaceToCarve
	{
		get
		{
			return spaceToCarve;
		}
		set
		{
			spaceToCarve = value;
		}
	}

	[ProtoMember(8, Name = "VolumePartitionId")]
	public int VolumePartitionId
	{
		get
		{
			return volumePartitionId;
		}
		set
		{
			volumePartitionId = value;
		}
	}

	[ProtoMember(9, Name = "EstimatedFolderCount")]
	public int EstimatedFolderCount
	{
		get
		{
			return estimatedFolderCount;
		}
		set
		{
			estimatedFolderCount = value;
		}
	}

	[ProtoMember(10, Name = "Scope")]
	public DiskPartOptionsScope Scope
	{
		get
		{
			return scope;
		}
		set
		{
			scope = value;
		}
	}

	[ProtoMember(11, Name = "PartitionId")]
	public int PartitionId
	{
		get
		{
			return partitionId;
		}
		set
		{
			partitionId = value;
		}
	}

	[ProtoMember(12, Name = "ArchiveFiles")]
	public bool ArchiveFiles
	{
		get
		{
			return archiveFiles;
		}
		set
		{
			archiveFiles = value;
		}
	}

	[ProtoMember(13, Name = "EntriesToAnalyze")]
	public List<FileEntryInfo> EntriesToAnalyze
	{
		get
		{
			return entriesToAnalyze;
		}
		set
		{
			entriesToAnalyze = value;
		}
	}

	/// <summary>
	/// Not part of the protobuf contract, unlike the other settings.
	/// </summary>
	public int NestedAndArchiveSearchDepthLevel
	{
		get
		{
			return nestedAndArchiveSearchDepthLevel;
		}
		set
		{
			nestedAndArchiveSearchDepthLevel = value;
		}
	}

	public DiskPartOptions()
	{
	}

	/// <summary>
	/// Scope is not copied directly: it becomes SpecificPartition whenever a non-null partition is
	/// assigned. EntriesToAnalyze starts as a new empty list, and the depth level starts at 3.
	/// </summary>
	public DiskPartOptions(DiskPartOptions other)
	{
		IsCarvingAnalysis = other.IsCarvingAnalysis;
		// Reading other.VolumePartition may create it from the other's id. The explicit id
		// assignment that follows restores the other's id even when the object's own Id is not
		// positive. The same order is used for Partition.
		VolumePartition = other.VolumePartition;
		VolumePartitionId = other.VolumePartitionId;
		Partition = other.Partition;
		PartitionId = other.PartitionId;
		EstimatedFolderCount = other.EstimatedFolderCount;
		AnalyzeSnapshots = other.AnalyzeSnapshots;
		RestoreRecycleBin = other.RestoreRecycleBin;
		Recursive = other.Recursive;
		ExistingFiles = other.ExistingFiles;
		NestedDataSources = other.NestedDataSources;
		ArchiveFiles = other.ArchiveFiles;
		SpaceToCarve = other.SpaceToCarve;
	}

	public override string ToString()
	{
		// Carving runs show only the space-to-carve label. Otherwise the text describes the volume
		// partition if one exists, falling back to the disk location. Both forms then append Yes
		// or No for snapshots and for recycle bin restore. The null test sees the lazily created
		// value, so it is null only when creation produced nothing.
		return IsCarvingAnalysis ? string.Format(Strings.TaggedImageFileSearch.s000c2, GetSpaceToCarve()) : ((VolumePartition == null) ? ((string.Format(Strings.Overlay.s00153, Partition.GetLocation()) ?? "") + string.Format(Strings.Overlay.s01143, AnalyzeSnapshots ? Strings.Yes : Strings.No) + string.Format(Strings.Overlay.s00558, RestoreRecycleBin ? Strings.Yes : Strings.No)) : ((string.Format(Strings.Overlay.s00731, VolumePartition.Name(), VolumePartition.Sequence(), VolumePartition.Capacity()) ?? "") + string.Format(Strings.Overlay.s01143, AnalyzeSnapshots ? Strings.Yes : Strings.No) + string.Format(Strings.Overlay.s00558, RestoreRecycleBin ? Strings.Yes : Strings.No)));
	}

	private string GetSpaceToCarve()
	{
		switch (SpaceToCarve)
		{
		case AllocatedSpace.AllData:
			return Strings.Overlay.s01223;
		case AllocatedSpace.FreeSpaceOnly:
			return Strings.Overlay.s01222;
		case AllocatedSpace.None:
			return Strings.Overlay.s00270;
		default:
			// Any other enum value is shown by its enum name.
			return SpaceToCarve.ToString();
		}
	}

	/// <summary>
	/// Carving runs never count. Otherwise there must be a positive folder estimate and at least
	/// one source kind enabled. For example, with a count of 5 and only ArchiveFiles set, the
	/// result is true; with a count of 0, the result is false whatever the flags are.
	/// </summary>
	public bool HasAnythingToAnalyze()
	{
		if (IsCarvingAnalysis)
		{
			return false;
		}
		if (EstimatedFolderCount <= 0)
		{
			return false;
		}
		if (NestedDataSources || ExistingFiles)
		{
			return true;
		}
		return ArchiveFiles;
	}
}

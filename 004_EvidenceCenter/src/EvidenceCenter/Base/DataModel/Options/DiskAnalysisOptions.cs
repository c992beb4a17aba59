/*
 * Holds the settings for one disk analysis run and answers which per-part options apply to a given
 * partition or volume. Members are serialized by protobuf-net under their numbered tags. The
 * loaded volume is not serialized; it is rebuilt on demand from DiskId through the feature
 * catalog. Part lookups search AnalysisParts for carving or non-carving entries. When no entry
 * matches, they fall back to the first whole-disk entry of the same kind.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Fennetor.Core.Analyzers;
using EvidenceCenter.DataModel;
using Fennetor.IO;
using Fennetor.IO.Handles;
using ProtoBuf;

namespace EvidenceCenter.Base.DataModel.Options;

[Serializable]
[ProtoContract]
public sealed class DiskAnalysisOptions : IAnalysisOptions
{
    public DiskAnalysisOptions() { }

    /// <summary>
    /// Assigning Disk through its setter also copies the volume's Id into DiskId when that Id is
    /// positive.
    /// </summary>
    public DiskAnalysisOptions(string sourcePath, IVolume? disk = null)
    {
        SourcePath = sourcePath;
        Disk = disk;
    }

    public DiskAnalysisOptions(DiskAnalysisOptions other)
    {
        SourcePath = other.SourcePath;
        // Reading other.Disk goes through its getter, so a source with no loaded volume asks the
        // feature catalog to create one from its DiskId.
        Disk = other.Disk;
        // Runs after Disk is assigned, so the copy always ends up with the source's DiskId, even
        // if the volume's own Id differs.
        DiskId = other.DiskId;
        UnallocatedCarvingRequested = other.UnallocatedCarvingRequested;

        RamProcessDetectionEnabled = other.RamProcessDetectionEnabled;
        IsCheckProcessNames = other.IsCheckProcessNames;
        IsCheckWithVirusTotal = other.IsCheckWithVirusTotal;
        CrossCaseSearchEnabled = other.CrossCaseSearchEnabled;
        ExtractKeyframes = other.ExtractKeyframes;
        DetectPorn = other.DetectPorn;
        OcrAnalysis = other.OcrAnalysis;
        FaceRecognition = other.FaceRecognition;
        FaceClustering = other.FaceClustering;
        OcrAnalysisLanguageID = other.OcrAnalysisLanguageID;
        DetectSkin = other.DetectSkin;
        DetectGuns = other.DetectGuns;
        HashAlgorithm = other.HashAlgorithm;
        CalculateHashes = other.CalculateHashes;
        SnapshotsAnalysis = other.SnapshotsAnalysis;
        DeduplicationRequired = other.DeduplicationRequired;
        YaraSizeLimitEnabled = other.YaraSizeLimitEnabled;
        YaraMaxFileSizeMB = other.YaraMaxFileSizeMB;
        // Both rule-file lists are assigned by reference, so the copy and the source share the
        // same List instances.
        YaraRuleFiles = other.YaraRuleFiles;
        SigmaRuleFiles = other.SigmaRuleFiles;
        IsCheckWithClamAv = other.IsCheckWithClamAv;
        // Each part entry is wrapped in a new DiskPartOptions, so adding or removing parts on the
        // copy leaves the source's list untouched.
        AnalysisParts.AddRange(other.AnalysisParts.Select(p => new DiskPartOptions(p)));
        VideoKeyFramesXSecondsForAFrame = other.VideoKeyFramesXSecondsForAFrame;
        VideoKeyFramesChangeThreshold = other.VideoKeyFramesChangeThreshold;
    }
    
    /// Path to data source
    [ProtoMember(1, Name = "SourcePath")]
    public string? SourcePath { get; set; }

    /// <summary>
    /// Excluded from XML and carries no ProtoMember, so only DiskId survives serialization, and the
    /// volume is recreated from it on first access.
    /// </summary>
    [XmlIgnore]
    public IVolume? Disk
    {
        // A volume is created only when _disk is null. A null result is stored and retried on the
        // next read. Clearing Disk therefore makes the next read rebuild it from DiskId.
        get => _disk ??= (IVolume)AppServices.FeatureCatalog
                                             .Create(KeyAbstractionType.DiskImage, DiskId, -1);
        set
        {
            _disk = value;
            // Only a positive Id overwrites DiskId. Setting null, or a volume whose Id is zero or
            // less, keeps the previous DiskId for later lookups.
            if(_disk?.Id > 0)
                DiskId = _disk.Id;
        }
    }
    private IVolume? _disk;

    /// <summary>
    /// This is a public field rather than a property, yet protobuf-net still serializes it under
    /// tag 2. It is also read by FindVolumePartOptions.
    /// </summary>
    [ProtoMember(2, Name = "UnallocatedCarvingRequested")]
    public bool UnallocatedCarvingRequested;

    /// Launch RAM processes to detect action
    [ProtoMember(3, Name = "RamProcessDetectionEnabled")]
    public bool RamProcessDetectionEnabled { get; set; }

    /// <summary>
    /// Protobuf identifies members by these tag numbers, not by names, so changing a number makes
    /// previously stored options read into a different member.
    /// </summary>
    [ProtoMember(5, Name = "DiskId")]
    public int DiskId { get; set; }
    
    /// Cross-case search
    [ProtoMember(6, Name = "CrossCaseSearchEnabled")]
    public bool CrossCaseSearchEnabled { get; set; }
    
    [ProtoMember(7, Name = "ExtractKeyframes")]
    public bool ExtractKeyframes { get; set; }
    
    [ProtoMember(8, Name = "DetectPorn")]
    public bool DetectPorn { get; set; }
    
    [ProtoMember(9, Name = "OcrAnalysis")]
    public bool OcrAnalysis { get; set; }
    
    [ProtoMember(10, Name = "FaceRecognition")]
    public bool FaceRecognition { get; set; }
    
    [ProtoMember(11, Name = "OcrAnalysisLanguageID")]
    public string OcrAnalysisLanguageID { get; set; }
    
    [ProtoMember(12, Name = "DetectSkin")]
    public bool DetectSkin { get; set; }
    
    [ProtoMember(13, Name = "DetectGuns")]
    public bool DetectGuns { get; set; }
	
	[ProtoMember(14, Name = "HashAlgorithm")]
	public HashAlgorithmType HashAlgorithm { get; set; }

	[ProtoMember(15, Name = "CalculateHashes")]
	public bool CalculateHashes { get; set; }

	[ProtoMember(16, Name = "IsTriageAnalysis")]
	public bool IsTriageAnalysis { get; set; }

	[ProtoMember(17, Name = "IsCheckProcessNames")]
	public bool IsCheckProcessNames { get; set; }

	[ProtoMember(18, Name = "IsCheckWithVirusTotal")]
	public bool IsCheckWithVirusTotal { get; set; }

	[ProtoMember(19, Name = "AnalyseSourceType")]
	public AnalyseSourceType AnalyseSourceType { get; set; }

	[ProtoMember(20, Name = "AnalyzersIds")]
	public List<int> AnalyzersIds { get; set; } = new();

	[ProtoMember(21, Name = "IsEntireDataSourceAnalysis")]
	public bool IsEntireDataSourceAnalysis { get; set; }

	[ProtoMember(22, Name = "DetectEncryptedFiles")]
	public bool DetectEncryptedFiles { get; set; }

	[ProtoMember(23, Name = "HashSizeLimitEnabled")]
	public bool HashSizeLimitEnabled { get; set; }

	[ProtoMember(24, Name = "HashMaxFileSizeMB")]
	public int HashMaxFileSizeMB { get; set; }

	/// <summary>
	/// Neither hash list has an initializer, so both stay null unless they are assigned or
	/// deserialized.
	/// </summary>
	[ProtoMember(25, Name = "HashWhiteListIds")]
	public List<int> HashWhiteListIds { get; set; }

	[ProtoMember(26, Name = "HashBlackListIds")]
	public List<int> HashBlackListIds { get; set; }

	[ProtoMember(27, Name = "SelectedAnalysisChoices")]
	public string? SelectedAnalysisChoices { get; set; }

	[ProtoMember(28, Name = "SelectedCarvingChoices")]
	public string? SelectedCarvingChoices { get; set; }

	[ProtoMember(29, Name = "ProfileName")]
	public string? AnalysisProfileName { get; set; }

	[ProtoMember(30, Name = "FaceClustering")]
	public bool FaceClustering { get; set; }

	[ProtoMember(31, Name = "EnablePostProcessing")]
	public bool EnablePostProcessing { get; set; }

	[ProtoMember(32, Name = "SnapshotsAnalysis")]
	public bool SnapshotsAnalysis { get; set; }

	[ProtoMember(33, Name = "YaraSizeLimitEnabled")]
	public bool YaraSizeLimitEnabled { get; set; }

	[ProtoMember(34, Name = "YaraMaxFileSizeMB")]
	public int YaraMaxFileSizeMB { get; set; }

	[ProtoMember(35, Name = "YaraRuleFiles")]
	public List<string>? YaraRuleFiles { get; set; }

	[ProtoMember(37, Name = "SigmaRuleFiles")]
	public List<string>? SigmaRuleFiles { get; set; }

	[ProtoMember(38, Name = "IsCheckWithClamAv")]
	public bool IsCheckWithClamAv { get; set; }
	
	[ProtoMember(39, Name = "VideoKeyFramesXSecondsForAFrame")]
	public double VideoKeyFramesXSecondsForAFrame { get; set; }

	[ProtoMember(40, Name = "VideoKeyFramesChangeThreshold")]
	public double VideoKeyFramesChangeThreshold { get; set; }

	[ProtoMember(41, Name = "DeduplicationRequired")]
	public bool DeduplicationRequired { get; set; }

	/// <summary>
	/// Serialized under tag 4 and starts empty. Entry order matters, because the fallback lookups
	/// take the first whole-disk entry they find.
	/// </summary>
	[ProtoMember(4, Name = "AnalysisParts")]
	public List<DiskPartOptions> AnalysisParts = new();

	/// <summary>
	/// Returns the first entry whose Scope is Disk and whose carving flag equals the argument. With
	/// no such entry it returns null.
	/// </summary>
	private DiskPartOptions? FirstEntirePartOrNull(bool isCarvingAnalysis = false) =>
		AnalysisParts.FirstOrDefault(p => p.Scope == DiskPartOptionsScope.Disk
		                                  && p.IsCarvingAnalysis == isCarvingAnalysis);

	public DiskPartOptions? FindPartOptions(IDisk? part = null)
		=> FindDiskPartOptions(part, false);

	public DiskPartOptions? FindCarvedPartOptions(IDisk? part = null)
		=> FindDiskPartOptions(part, true);

	/// <summary>
	/// Searches carving entries only, and only for partitions with snapshots. A partition without
	/// snapshots gets null instead of the whole-disk fallback.
	/// </summary>
	public DiskPartOptions? FindPartitionOptions(IDisk? part) =>
		FindDiskPartOptions(part,
			true,
			p => p.HasSnapshots);

	private DiskPartOptions? FindDiskPartOptions(
		IDisk? partition,
		bool isCarvingAnalysis,
		Func<IDisk, bool>? diskSelector = null)
	{
		// A null partition skips the selector and the exact match. For example,
		// FindPartitionOptions(null) returns the first whole-disk carving entry.
		if (partition == null)
			return FirstEntirePartOrNull(isCarvingAnalysis);

		// The selector can only reject a partition. A rejected partition returns null directly
		// rather than falling back.
		if (diskSelector != null && !diskSelector(partition))
			return null;

		// Carving and non-carving entries are kept apart, so a partition with only a carving entry
		// still gets the whole-disk fallback from FindPartOptions.
		var partsToSearch = isCarvingAnalysis
			? AnalysisParts.Where(p => p.IsCarvingAnalysis)
			: AnalysisParts.Where(p => !p.IsCarvingAnalysis);

		// Matching is done by partition.Equals on the stored Partition. The first matching entry
		// in list order wins.
		var found = partsToSearch.FirstOrDefault(p => partition.Equals(p.Partition));
		if (found != null)
			return found;

		return FirstEntirePartOrNull(isCarvingAnalysis);
	}

	/// <summary>
	/// Entries are matched by the start offset of their volume partition, not by object identity.
	/// Entries with no VolumePartition never match.
	/// </summary>
	private DiskPartOptions? FindVolumePartOptions(IPartition? partition, bool isCarvingAnalysis)
	{
		var found = AnalysisParts.FirstOrDefault(p =>
			p.IsCarvingAnalysis == isCarvingAnalysis
			&& p.VolumePartition != null
			&& partition != null
			&& partition.StartOffset() == p.VolumePartition.StartOffset());
		if (found != null)
			return found;

		return FirstEntirePartOrNull(isCarvingAnalysis);
	}

	public DiskPartOptions? FindVolumePartOptions(IPartition? partition)
	{
		// An unallocated region with carving requested gets freshly built options that carve all
		// of its data. These options are not added to AnalysisParts, and each call returns a new
		// object.
		if (partition != null
		    && EnumExtensions.HasFlag(partition.Flags(), VolumePartitionFlag.Unallocated)
		    && UnallocatedCarvingRequested)
		{
			return new DiskPartOptions
			{
				IsCarvingAnalysis = true,
				VolumePartition = partition,
				SpaceToCarve = AllocatedSpace.AllData
			};
		}

		// Every other volume, including a null one, is looked up among carving entries only,
		// falling back to the first whole-disk carving entry.
		return FindVolumePartOptions(partition, true);
	}

	public override string ToString()
	{
		var sb = new StringBuilder();

		// Reading Disk here can trigger the catalog lookup when no volume is loaded yet. The disk
		// line is omitted when that lookup yields null.
		if (Disk != null)
			sb.AppendFormat(FennetorResourceStrings.LCDiskAnalysis_IORMediaPathDiskType, Disk.DeviceName(), Disk.DeviceType())
			  .AppendLine();
		// Each flag line fills a localized format string with the localized true or false text.
		sb.AppendFormat(
			  FennetorResourceStrings.LCDiskAnalysis_IORMediaPathUnallocatedCarvingRequestedIdIsDeleted,
			  UnallocatedCarvingRequested ? FennetorResourceStrings.LCEntireDataSource_IORTrue
				  : FennetorResourceStrings.LCEntireDataSource_IORFalse)
		  .AppendLine();
		sb.AppendFormat(
			  FennetorResourceStrings.LCDiskAnalysis_IORMediaPathRAMProcessDetectionIsChanged,
			  RamProcessDetectionEnabled
				  ? FennetorResourceStrings.LCEntireDataSource_IORTrue
				  : FennetorResourceStrings.LCEntireDataSource_IORFalse)
		  .AppendLine();
		sb.AppendFormat(
			  FennetorResourceStrings.LCDiskAnalysis_IORMediaPathDeleted,
			  DeduplicationRequired
				  ? FennetorResourceStrings.LCEntireDataSource_IORTrue
				  : FennetorResourceStrings.LCEntireDataSource_IORFalse)
		  .AppendLine();
		sb.AppendFormat(FennetorResourceStrings.LCDiskAnalysis_IORMediaPathElement,
			  IsCheckProcessNames
				  ? FennetorResourceStrings.LCEntireDataSource_IORTrue
				  : FennetorResourceStrings.LCEntireDataSource_IORFalse).AppendLine();
		sb.AppendFormat(FennetorResourceStrings.LCDiskAnalysis_IORMediaPathNEnabled,
			  IsCheckWithVirusTotal
				  ? FennetorResourceStrings.LCEntireDataSource_IORTrue
				  : FennetorResourceStrings.LCEntireDataSource_IORFalse).AppendLine();
		sb.AppendFormat(FennetorResourceStrings.LCDiskAnalysis_IORMediaPathIsChangedElement,
			  IsCheckWithClamAv
				  ? FennetorResourceStrings.LCEntireDataSource_IORTrue
				  : FennetorResourceStrings.LCEntireDataSource_IORFalse).AppendLine();

		// A blank line and a delimiter separate the general flags from the part entries. Each part
		// then prints its own text on a separate line.
		sb.AppendLine().AppendLine(FennetorResourceStrings.LCDiskAnalysis_IORMediaPathElementDelimiter);
		foreach (var part in AnalysisParts)
			sb.AppendLine(part.ToString());

		return sb.ToString();
	}
}

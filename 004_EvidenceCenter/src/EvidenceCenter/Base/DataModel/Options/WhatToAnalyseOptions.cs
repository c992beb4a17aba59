/*
 * Holds the settings for one analysis run: which source to read, picked by AnalyseSourceType from
 * one path field per source kind, plus flags and lists for hashing, YARA and Sigma rules, media
 * detectors, analyzers and per-disk options. Members tagged ProtoMember are serialized with
 * protobuf-net, and XmlIgnore keeps runtime-only members out of XML. The parsed volume itself is
 * not stored; only its id is, and the volume is rebuilt lazily on read. The static factories copy
 * a base options object, clear its disk options and retarget it at a new source, either building
 * one disk entry for an embedded source or keeping the base entries that match a child volume. The
 * query methods walk AnalysisDiskOptions and AnalyzerTypes to tell callers which kinds of search
 * are turned on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Fennetor.Core.Analyzers;
using Fennetor.Core.DataModel.Disk;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Handles;
using EvidenceCenter.Base.DataModel.Options;
using ProtoBuf;

namespace EvidenceCenter.Base.DataModel.Options
{
    /// <summary>
    /// Protobuf tag numbers identify fields in stored data, so an existing number must not be
    /// changed or reused for another member; tag 12 sits on the AnalysisDiskOptions field further
    /// down and 34 is not assigned in this class.
    /// </summary>
    [Serializable, ProtoContract]
    public sealed class WhatToAnalyseOptions : IAnalysisOptions
    {
        private const string SampleDriveImageRelativePath = "samples.E01";
        private const string SampleDpapiProtectFolderRelativePath = "0_passwords\\Protect";
        private const string sampleFolderName = "Sample Data";

        /// <summary>
        /// Default size caps in megabytes, set to 200 each by the static constructor; the instance
        /// values HashMaxFileSizeMB and YaraMaxFileSizeMB start at 0 and are not filled from these
        /// here.
        /// </summary>
        public static int DefaultHashMaxFileSizeMB;
        public static int DefaultYaraMaxFileSizeMB;

        private AnalyseSourceType analyseSourceType;
        private string selectedPhysDriveSource;
        private string selectedLogicalDriveSource;
        private string selectedSelectedDriveImageSource;
        private string selectedSelectedRamImageSource;
        private string selectedSelectedFolderSource;
        private string selectedAutoSource;
        private string selectedSelectedMobileBackupFileSource;
        private bool calculateHashes;
        private string selectedDroneImageSource;
        private string selectedCarImageSource;
        /// <summary>
        /// Cache for the parsed volume; it carries no protobuf tag, so after deserialization it is
        /// null and RootParsedSource rebuilds it from rootParsedSourceId.
        /// </summary>
        private IVolume _rootParsedDisk;
        private int rootParsedSourceId;
        private bool isTriageAnalysis;
        private bool detectPorn;
        private bool extractKeyframes;
        private bool ocrAnalysis;
        private bool faceRecognition;
        private bool detectEncryptedFiles;
        private string ocrAnalysisLanguageID;
        private bool detectSkin;
        private bool detectGuns;
        private bool isEntireDataSourceAnalysis;
        private bool faceClustering;

        /// <summary>
        /// Selects which of the per-kind source path fields RootSourceFilePath reads and writes.
        /// </summary>
        [ProtoMember(1), XmlElement(Type = typeof(AnalyseSourceType))]
        public AnalyseSourceType AnalyseSourceType
        {
            get => analyseSourceType;
            set =>analyseSourceType = value;
        }

        [ProtoMember(2)]
        public String SelectedPhysDriveSource
        {
            get => selectedPhysDriveSource;
            set => selectedPhysDriveSource = value;
        }

        [ProtoMember(3)]
        public String SelectedLogicalDriveSource
        {
            get => selectedLogicalDriveSource;
            set => selectedLogicalDriveSource = value;
        }

        [ProtoMember(4)]
        public String SelectedSelectedDriveImageSource
        {
            get => selectedSelectedDriveImageSource;
            set => selectedSelectedDriveImageSource = value;
        }

        [ProtoMember(5)]
        public String SelectedSelectedRamImageSource
        {
            get => selectedSelectedRamImageSource;
            set => selectedSelectedRamImageSource = value;
        }

        [ProtoMember(6)]
        public String SelectedSelectedFolderSource
        {
            get => selectedSelectedFolderSource;
            set => selectedSelectedFolderSource = value;
        }

        [ProtoMember(7)]
        public String SelectedAutoSource
        {
            get => selectedAutoSource;
            set => selectedAutoSource = value;
        }

        [ProtoMember(8)]
        public String SelectedSelectedMobileBackupFileSource
        {
            get => selectedSelectedMobileBackupFileSource;
            set => selectedSelectedMobileBackupFileSource = value;
        }

        [ProtoMember(9)]
        public bool CalculateHashes
        {
            get => calculateHashes;
            set => calculateHashes = value;
        }

        [ProtoMember(10)]
        public String SelectedDroneImageSource
        {
            get => selectedDroneImageSource;
            set => selectedDroneImageSource = value;
        }

        [ProtoMember(11)]
        public String SelectedCarImageSource
        {
            get => selectedCarImageSource;
            set => selectedCarImageSource = value;
        }

        [XmlIgnore]
        public IVolume RootParsedSource
        {
            // On first read, or after the cache was set to null, asks AppServices.FeatureCatalog
            // to create a DataSource for RootParsedSourceId (passing -1 as the last argument) and
            // caches it; later reads return that same instance until a new value is set.
            get => _rootParsedDisk ?? (_rootParsedDisk = (IVolume)AppServices.FeatureCatalog.Create(KeyAbstractionType.DataSource, RootParsedSourceId, -1));
            set => _rootParsedDisk = value;
        }

        [ProtoMember(13)]
        public int RootParsedSourceId
        {
            get => rootParsedSourceId;
            set => rootParsedSourceId = value;
        }

        [ProtoMember(14)]
        public bool IsTriageAnalysis
        {
            get => isTriageAnalysis;
            set => isTriageAnalysis = value;
        }

        [ProtoMember(15)]
        public bool DetectPorn
        {
            get => detectPorn;
            set => detectPorn = value;
        }

        [ProtoMember(16)]
        public bool ExtractKeyframes
        {
            get => extractKeyframes;
            set => extractKeyframes = value;
        }

        [ProtoMember(17)]
        public bool OcrAnalysis
        {
            get => ocrAnalysis;
            set => ocrAnalysis = value;
        }

        [ProtoMember(18)]
        public bool FaceRecognition
        {
            get => faceRecognition;
            set => faceRecognition = value;
        }

        [ProtoMember(19)]
        public bool DetectEncryptedFiles
        {
            get => detectEncryptedFiles;
            set => detectEncryptedFiles = value;
        }


        /// <summary>
        /// A public field rather than a property, yet it carries protobuf tag 12; the copy
        /// constructor deep copies each entry through new DiskAnalysisOptions(item).
        /// </summary>
        [ProtoMember(12)]
        public List<DiskAnalysisOptions> AnalysisDiskOptions = new List<DiskAnalysisOptions>();

        private List<AnalyzerType> analyzerTypes = new List<AnalyzerType>();

        [ProtoMember(20)]
        public List<AnalyzerType> AnalyzerTypes
        {
            get => analyzerTypes;
            set => analyzerTypes = value;
        }

        [ProtoMember(21)]
        public String OcrAnalysisLanguageID
        {
            get => ocrAnalysisLanguageID;
            set => ocrAnalysisLanguageID = value;
        }

        [ProtoMember(22)]
        public bool DetectSkin
        {
            get => detectSkin;
            set => detectSkin = value;
        }

        [ProtoMember(23)]
        public bool DetectGuns
        {
            get => detectGuns;
            set => detectGuns = value;
        }

        [ProtoMember(24)]
        public HashAlgorithmType HashAlgorithm { get; set; }

        [ProtoMember(25)]
        public bool HashSizeLimitEnabled { get; set; } = false;

        [ProtoMember(26)]
        public int HashMaxFileSizeMB { get; set; }

        /// <summary>
        /// Start as empty lists, but the copy constructor assigns these by reference, so a copy and
        /// its source share the same list objects.
        /// </summary>
        [ProtoMember(27)]
        public List<int> HashWhiteListIds { get; set; } = new List<int>();

        [ProtoMember(28)]
        public List<int> HashBlackListIds { get; set; } = new List<int>();

        [ProtoMember(29)]
        public bool IsEntireDataSourceAnalysis
        {
            get => isEntireDataSourceAnalysis;
            set => isEntireDataSourceAnalysis = value;
        }

        [ProtoMember(30)]
        public bool FaceClustering
        {
            get => faceClustering;
            set => faceClustering = value;
        }

        [ProtoMember(31)]
        public bool YaraSizeLimitEnabled { get; set; } = false;

        [ProtoMember(32)]
        public int YaraMaxFileSizeMB { get; set; }

        [ProtoMember(33)]
        public List<string> YaraRuleFiles { get; set; } = new List<string>();

        [ProtoMember(35)]
        public List<string> SigmaRuleFiles { get; set; } = new List<string>();

        /// <summary>
        /// Defaults to true, unlike the other flags in this class, which start false.
        /// </summary>
        [ProtoMember(36)]
        public bool DeduplicationRequired { get; set; } = true;

        [XmlIgnore]
        public bool SnapshotsAnalysis { get; set; }

        /// <summary>
        /// Projects each analyzer to its AnalyzerId into a new list on every read, so changes to
        /// the returned list do not touch AnalyzerTypes.
        /// </summary>
        [XmlIgnore]
        public List<int> AnalyzersIds => AnalyzerTypes.Select(analyzer => analyzer.AnalyzerId).ToList();

        [XmlIgnore]
        public String SelectedAnalysisChoices { get; set; }

        [XmlIgnore]
        public String SelectedCarvingChoices { get; set; }

        [XmlIgnore]
        public String AnalysisProfileName { get; set; }

        [XmlIgnore]
        public bool EnablePostProcessing { get; set; }

        /// <summary>
        /// Cloud whenever AmazonObjectInfo is set, otherwise Physical.
        /// </summary>
        [XmlIgnore]
        public DiskLocation SourceLocation => AmazonObjectInfo != null ? DiskLocation.Cloud : DiskLocation.Physical;

        [XmlIgnore]
        public AmazonObjectInfo AmazonObjectInfo { get; set; }

        /// <summary>
        /// True only when at least one rule file is listed; a null list also counts as no YARA
        /// scan.
        /// </summary>
        [XmlIgnore]
        public bool ScanWithYara => YaraRuleFiles != null && YaraRuleFiles.Count > 0;

        /// <summary>
        /// Routes reads and writes to the path field that matches AnalyseSourceType, so the type
        /// must be set before the path; e.g. with SelectedFolder, setting "D:\case" stores it in
        /// SelectedSelectedFolderSource and the getter then returns "D:\case".
        /// </summary>
        public String RootSourceFilePath
        {
            get
            {
                switch (AnalyseSourceType)
                {
                    case AnalyseSourceType.PhysDrive:
                        return SelectedPhysDriveSource;

                    case AnalyseSourceType.LogicalDrive:
                        return SelectedLogicalDriveSource;

                    case AnalyseSourceType.SelectedDriveImage:
                        return SelectedSelectedDriveImageSource;

                    case AnalyseSourceType.SelectedRamImage:
                        return SelectedSelectedRamImageSource;

                    case AnalyseSourceType.SelectedFolder:
                        return SelectedSelectedFolderSource;

                    case AnalyseSourceType.Auto:
                        return SelectedAutoSource;

                    case AnalyseSourceType.SelectedMobileBackupFile:
                        return SelectedSelectedMobileBackupFileSource;

                    // RemoteDiscovery has no path field, so it falls through to the final null, as
                    // does any enum value not listed here.
                    case AnalyseSourceType.RemoteDiscovery:
                        break;

                    case AnalyseSourceType.SelectedDroneImage:
                        return SelectedDroneImageSource;

                    case AnalyseSourceType.SelectedCarImage:
                        return SelectedCarImageSource;

                }

                return null;
            }
            set
            {
                switch (AnalyseSourceType)
                {
                    case AnalyseSourceType.PhysDrive:
                        SelectedPhysDriveSource = value;
                        break;
                    case AnalyseSourceType.LogicalDrive:
                        SelectedLogicalDriveSource = value;
                        break;
                    case AnalyseSourceType.SelectedDriveImage:
                        SelectedSelectedDriveImageSource = value;
                        break;
                    case AnalyseSourceType.SelectedRamImage:
                        SelectedSelectedRamImageSource = value;
                        break;
                    case AnalyseSourceType.SelectedFolder:
                        SelectedSelectedFolderSource = value;
                        break;
                    case AnalyseSourceType.SelectedMobileBackupFile:
                        SelectedSelectedMobileBackupFileSource = value;
                        break;
                    case AnalyseSourceType.Auto:
                        SelectedAutoSource = value;
                        break;
                    // Writes while the type is RemoteDiscovery, or any value not listed, are
                    // dropped without error.
                    case AnalyseSourceType.RemoteDiscovery:
                        break;
                    case AnalyseSourceType.SelectedDroneImage:
                        SelectedDroneImageSource = value;
                        break;
                    case AnalyseSourceType.SelectedCarImage:
                        SelectedCarImageSource = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Chains to the bool constructor with false, so a plain new instance has no sample path
        /// preset.
        /// </summary>
        public WhatToAnalyseOptions() : this(false)
        {
        }

        /// <summary>
        /// Runs the parameterless constructor first so the list members exist before AddRange.
        /// AnalyseSourceType, RootParsedSourceId and the cached volume are not taken from copy;
        /// CreateDerivedOptionsStub sets the type afterwards. AnalyzerTypes gets a new list holding
        /// the same entries, while the hash id lists and the YARA and Sigma rule lists are assigned
        /// by reference and so are shared.
        /// </summary>
        public WhatToAnalyseOptions(WhatToAnalyseOptions copy) : this()
        {
            CalculateHashes = copy.CalculateHashes;
            SelectedPhysDriveSource = copy.SelectedPhysDriveSource;
            SelectedLogicalDriveSource = copy.SelectedLogicalDriveSource;
            SelectedSelectedDriveImageSource = copy.SelectedSelectedDriveImageSource;
            SelectedSelectedRamImageSource = copy.SelectedSelectedRamImageSource;
            SelectedSelectedFolderSource = copy.SelectedSelectedFolderSource;
            SelectedAutoSource = copy.SelectedAutoSource;
            SelectedSelectedMobileBackupFileSource = copy.SelectedSelectedMobileBackupFileSource;
            AnalysisDiskOptions.AddRange(copy.AnalysisDiskOptions.Select(item => new DiskAnalysisOptions(item)));
            IsTriageAnalysis = copy.IsTriageAnalysis;
            DetectPorn = copy.DetectPorn;
            ExtractKeyframes = copy.ExtractKeyframes;
            OcrAnalysis = copy.OcrAnalysis;
            FaceRecognition = copy.FaceRecognition;
            DetectEncryptedFiles = copy.DetectEncryptedFiles;
            FaceClustering = copy.FaceClustering;
            AnalyzerTypes.AddRange(copy.AnalyzerTypes);
            OcrAnalysisLanguageID = copy.OcrAnalysisLanguageID;
            DetectSkin = copy.DetectSkin;
            DetectGuns = copy.DetectGuns;
            HashAlgorithm = copy.HashAlgorithm;
            HashSizeLimitEnabled = copy.HashSizeLimitEnabled;
            HashMaxFileSizeMB = copy.HashMaxFileSizeMB;
            HashWhiteListIds = copy.HashWhiteListIds;
            HashBlackListIds = copy.HashBlackListIds;
            EnablePostProcessing = copy.EnablePostProcessing;
            SnapshotsAnalysis = copy.SnapshotsAnalysis;
            YaraSizeLimitEnabled = copy.YaraSizeLimitEnabled;
            YaraMaxFileSizeMB = copy.YaraMaxFileSizeMB;
            YaraRuleFiles = copy.YaraRuleFiles;
            SigmaRuleFiles = copy.SigmaRuleFiles;
            DeduplicationRequired = copy.DeduplicationRequired;
        }

        /// <summary>
        /// With true, presets the drive-image path to the bundled sample image; AnalyseSourceType
        /// is left unchanged, so RootSourceFilePath returns that path only while the type is
        /// SelectedDriveImage.
        /// </summary>
        public WhatToAnalyseOptions(bool isDefault)
        {
            if (!isDefault)
                return;
            
            SelectedSelectedDriveImageSource = SampleDriveImagePath;
        }

        /// <summary>
        /// Combines the folder that FileUtils.GetAppDataPath returns for "Sample Data" with the
        /// relative path of the sample image; the DPAPI path below is built the same way.
        /// </summary>
        public static string SampleDriveImagePath =>
            Path.Combine(SampleFolderPath, @"Sample Data\samples.E01");

        public static string SampleDpapiProtectFolderPath =>
            Path.Combine(SampleFolderPath, @"Sample Data\0_passwords\Protect");

        private static string SampleFolderPath => FileUtils.GetAppDataPath("Sample Data");

        /// <summary>
        /// Setting RootParsedSource to null resets the lazy cache, so the next read recreates the
        /// volume from RootParsedSourceId.
        /// </summary>
        public void ClearCachedSource()
        {
            RootParsedSource = null;
            AnalysisDiskOptions.Clear();
        }

        /// <summary>
        /// Turns off nested-source and archive search on every part of every disk; afterwards
        /// IsNestedSourceSearchEnabled and IsArchiveSearchEnabled return false until a part is
        /// changed or added.
        /// </summary>
        public void DisableNestedAndArchiveSourceSearch()
        {
            foreach (var diskOption in AnalysisDiskOptions)
            {
                foreach (var diskPartOption in diskOption.AnalysisParts)
                {
                    diskPartOption.NestedDataSources = false;
                    diskPartOption.ArchiveFiles = false;
                }
            }
        }
        /// <summary>
        /// Lists the seven per-kind source paths, one per line, followed by each disk option
        /// through its own ToString.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendFormat("SelectedPhysDriveSource is {0} ", SelectedPhysDriveSource);
            builder.AppendLine();
            builder.AppendFormat("SelectedLogicalDriveSource is {0} ", SelectedLogicalDriveSource);
            builder.AppendLine();
            builder.AppendFormat("SelectedSelectedDriveImageSource is {0} ", SelectedSelectedDriveImageSource);
            builder.AppendLine();
            builder.AppendFormat("SelectedSelectedRamImageSource is {0} ", SelectedSelectedRamImageSource);
            builder.AppendLine();
            builder.AppendFormat("SelectedSelectedFolderSource is {0} ", SelectedSelectedFolderSource);
            builder.AppendLine();
            builder.AppendFormat("SelectedAutoSource is {0} ", SelectedAutoSource);
            builder.AppendLine();
            builder.AppendFormat("SelectedSelectedMobileBackupFileSource is {0} ",
                SelectedSelectedMobileBackupFileSource);
            builder.AppendLine();
            builder.AppendLine("DiskOptions are: ");

            foreach (var item in AnalysisDiskOptions)
            {
                builder.AppendFormat("{0}", item);
                builder.AppendLine();
            }

            return builder.ToString();
        }

        /// <summary>
        /// The empty guard matters because All returns true on an empty sequence; without it,
        /// having no analyzers would count as carver-only. Example: [CarvedData, CarvedData] gives
        /// true, and adding one analyzer with another HistoryType gives false.
        /// </summary>
        private bool IsOnlyCarverAnalysisConfigured
        {
            get
            {
                if (AnalyzerTypes.Count == 0)
                    return false;

                return AnalyzerTypes.All(type => type.HistoryType == HistoryType.CarvedData);
            }
        }

        /// <summary>
        /// True only when some part of some disk reports something to analyze and the analyzers are
        /// not all CarvedData; an empty analyzer list passes. Example: one disk whose part has
        /// work, with only CarvedData analyzers, gives false.
        /// </summary>
        public bool IsFileBasedSearchConfigured()
        {
            if (!AnalysisDiskOptions.Any(item => item.AnalysisParts.Any(part => part.HasAnythingToAnalyze())))
                return false;

            return !IsOnlyCarverAnalysisConfigured;
        }

        /// <summary>
        /// True as soon as any part of any disk allows nested sources; with no disks the result is
        /// false.
        /// </summary>
        public bool IsNestedSourceSearchEnabled()
        {
            if (AnalysisDiskOptions.Count == 0)
                return false;
            
            return AnalysisDiskOptions.Any(item => item.AnalysisParts.Any(part => part.NestedDataSources));
        }

        public bool IsArchiveSearchEnabled()
        {
            if (AnalysisDiskOptions.Count == 0)
                return false;
            
            return AnalysisDiskOptions.Any(item => item.AnalysisParts.Any(part => part.ArchiveFiles));
        }

        /// <summary>
        /// True if any part of any disk is set up for carving; with no disks the result is false.
        /// </summary>
        public bool IsCarvingConfigured()
        {
            if (AnalysisDiskOptions.Count == 0)
                return false;
            
            return AnalysisDiskOptions.Any(item => item.AnalysisParts.Any(part => part.IsCarvingAnalysis));
        }

        /// <summary>
        /// Builds options for a source found inside another one. It returns null for Auto;
        /// otherwise it adds one DiskAnalysisOptions with no volume, whose single part depends on
        /// the mode, and triage takes precedence over the RAM-image case.
        /// </summary>
        public static WhatToAnalyseOptions CreateEmbeddedOptions(IBasicLogger logger, String dataSource, AnalyseSourceType analyzeSourceType, WhatToAnalyseOptions basicOptions)
        {
            var result = CreateDerivedOptionsStub(logger, dataSource, analyzeSourceType, basicOptions);

            if (result == null)
                return null;

            // The null is cast so that the constructor overload taking an IVolume is chosen.
            var diskOptions = new DiskAnalysisOptions(dataSource, (IVolume)null);
            // Triage marks the disk entry and gives it one part with default settings.
            if (result.IsTriageAnalysis)
            {
                diskOptions.IsTriageAnalysis = true;
                diskOptions.AnalysisParts.Add(new DiskPartOptions());
            }
            else if (analyzeSourceType == AnalyseSourceType.SelectedRamImage)
            {
                // RAM images are carved across all data, and the RAM process detection,
                // process-name, VirusTotal and ClamAV checks are switched off for this disk.
                diskOptions.AnalysisParts.Add(new DiskPartOptions
                    {IsCarvingAnalysis = true, SpaceToCarve = AllocatedSpace.AllData});
                diskOptions.RamProcessDetectionEnabled = false;
                diskOptions.IsCheckProcessNames = false;
                diskOptions.IsCheckWithVirusTotal = false;
                diskOptions.IsCheckWithClamAv = false;
            }
            else
            {
                // Any other source scans existing files recursively, restores the recycle bin and
                // follows nested sources, but skips carving, snapshots and archives.
                var diskPartOptions = new DiskPartOptions
                {
                    AnalyzeSnapshots = false,
                    ExistingFiles = true,
                    IsCarvingAnalysis = false,
                    NestedDataSources = true,
                    Recursive = true,
                    RestoreRecycleBin = true,
                    ArchiveFiles = false
                };
                diskOptions.AnalysisParts.Add(diskPartOptions);
            }

            result.AnalysisDiskOptions.Add(diskOptions);
            return result;
        }

        /// <summary>
        /// Targets a child volume: the path becomes the volume's device name, and the result keeps
        /// the base entries whose DiskId equals the volume's Id. Those entries are the same objects
        /// as in basicOptions, placed in a new list, and a null base list leaves the result's list
        /// null.
        /// </summary>
        public static WhatToAnalyseOptions CreateChildDiskOptions(IBasicLogger logger, IVolume dataSource, AnalyseSourceType analyzeSourceType, WhatToAnalyseOptions basicOptions)
        {
            var result = CreateDerivedOptionsStub(logger, dataSource.DeviceName(), analyzeSourceType, basicOptions);
            if (result == null)
                return null;

            // Setting the cache directly means no catalog lookup happens when RootParsedSource is
            // read later.
            result.RootParsedSource = dataSource;
            result.AnalysisDiskOptions = basicOptions.AnalysisDiskOptions?.Where(option => option.DiskId == dataSource.Id).ToList();
            return result;
        }

        /// <summary>
        /// Shared first step of both factories: an Auto source is skipped with a trace message and
        /// yields null, which callers pass on unchanged.
        /// </summary>
        private static WhatToAnalyseOptions CreateDerivedOptionsStub(IBasicLogger logger, String dataSource, AnalyseSourceType analyzeSourceType, WhatToAnalyseOptions basicOptions)
        {
            if (analyzeSourceType == AnalyseSourceType.Auto)
            {
                logger.Trace("Skip analysing {0} (setting)", dataSource);
                return null;
            }

            // The initializer runs after the copy constructor, so clearing the path hits the field
            // chosen by the type the new object holds at that moment, before it is retargeted
            // below.
            var result = new WhatToAnalyseOptions(basicOptions)
            {
                RootSourceFilePath = null,
                RootParsedSource = null
            };
            // Drops the disk options deep copied from basicOptions, so each factory supplies its
            // own.
            result.AnalysisDiskOptions.Clear();
            // The type is set before the path so that the setter stores dataSource in the field
            // for analyzeSourceType.
            result.AnalyseSourceType = analyzeSourceType;
            result.RootSourceFilePath = dataSource;
            return result;
        }

        /// <summary>
        /// Runs once before the type is first used, so both static defaults read 200 from then on
        /// unless code assigns them.
        /// </summary>
        static WhatToAnalyseOptions()
        {
            DefaultHashMaxFileSizeMB = 200;
            DefaultYaraMaxFileSizeMB = 200;
        }
    }
}

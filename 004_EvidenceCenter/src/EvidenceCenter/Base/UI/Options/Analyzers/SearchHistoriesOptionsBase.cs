/*
 * Holds the settings for a search-histories run on top of the acquisition wizard's options, and is
 * persisted with XML serialization. Members marked XmlIgnore and the NonSerialized label field
 * stay out of that output. The per-disk entries inside WhatToAnalyseOptions carry the real work
 * settings. PrepareOptionModel flattens object references into ids and copies the top-level
 * analysis choices onto each disk entry. OperationType is a bit mask that decides whether mounting
 * and analysis steps run.
 */
using EvidenceCenter.Base.DataModel.Options;
using EvidenceCenter.Base.UI.Options.Acquisition;
using EvidenceCenter.PersistentOptions;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using Fennetor.Core.Analyzers;
using Fennetor.IO;
using Fennetor.Core.DataModel.Disk;
using Fennetor.Core;

namespace EvidenceCenter.Base.UI.Options.Analyzers
{
    [Serializable]
    public class SearchHistoriesOptionsBase : AcquisitionWizardOptions, ISearchHistoriesSettings
    {
        DatasourceOperation _operationType;

        public WhatToAnalyseOptions WhatToAnalyseOptions;

        public bool IsAcquisition;

        [NonSerialized]
        internal String label;

        public SearchHistoriesOptionsBase() : this(false)
        {
        }

        public SearchHistoriesOptionsBase(bool isDefault) : base(isDefault)
        {
            // Creates a WhatToAnalyseOptions only if none exists yet, so a value already set
            // during base construction is left in place.
            if (WhatToAnalyseOptions == null)
            {
                WhatToAnalyseOptions = new WhatToAnalyseOptions(isDefault);
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so base defaults apply. Then only
        /// IsAcquisition and a fresh WhatToAnalyseOptions built from the source's options are taken
        /// from the copy.
        /// </summary>
        protected SearchHistoriesOptionsBase(SearchHistoriesOptionsBase copy) : this()
        {
            IsAcquisition = copy.IsAcquisition;
            WhatToAnalyseOptions = new WhatToAnalyseOptions(copy.WhatToAnalyseOptions);
        }

        /// <summary>
        /// Copies the acquisition choices, window geometry and default flag from another options
        /// object. WhatToAnalyseOptions, IsAcquisition and OperationType keep their current values.
        /// </summary>
        public void SetAcquisitionOptions(AcquisitionWizardOptions acquisitionOptions)
        {
            AcquisitionType = acquisitionOptions.AcquisitionType;
            DiskImagerOptions = acquisitionOptions.DiskImagerOptions;
            AndroidAcquisitionOptions = acquisitionOptions.AndroidAcquisitionOptions;
            AppleAcquisitionOptions = acquisitionOptions.AppleAcquisitionOptions;
            MediatekAcquisitionOptions = acquisitionOptions.MediatekAcquisitionOptions;
            CloudOptions = acquisitionOptions.CloudOptions;
            Width = acquisitionOptions.Width;
            Height = acquisitionOptions.Height;
            X = acquisitionOptions.X;
            Y = acquisitionOptions.Y;
            Maximized = acquisitionOptions.Maximized;
            IsDefault = acquisitionOptions.IsDefault;
        }

        [XmlIgnore]
        public DatasourceOperation OperationType
        {
            get
            {
                return _operationType;
            }
            set
            {
                _operationType = value;
            }
        }

        /// <summary>
        /// Passes the root source file path to Fennetor.IO.Path.IsManifestBelkaml. When
        /// WhatToAnalyseOptions is null, the argument is null.
        /// </summary>
        [XmlIgnore]
        public bool IsBelkaImage
        {
            get
            {
                return Fennetor.IO.Path.IsManifestBelkaml(WhatToAnalyseOptions?.RootSourceFilePath);
            }
        }

        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Search history options");
            if (WhatToAnalyseOptions != null)
            {
                sb.AppendFormat("{0}", WhatToAnalyseOptions).AppendLine();
            }
            return sb.ToString();
        }

        public bool MountIsNotRequired
        {
            get
            {
                // OperationType is tested as a bit mask. For example, a value holding only the
                // Analyze bit has a clear Add bit, so this returns true.
                return (OperationType & DatasourceOperation.Add) == 0;
            }
        }

        public bool AnalysisIsNotRequired
        {
            get
            {
                // True whenever the Analyze bit is clear, whatever other bits are set.
                return (OperationType & DatasourceOperation.Analyze) == 0;
            }
        }

        public bool IsSourceAlreadySelected
        {
            get
            {
                return WhatToAnalyseOptions?.RootParsedSource != null;
            }
        }

        /// <summary>
        /// Must run before the per-disk options are used. It turns each object reference into its
        /// id, with 0 standing for null. It then overwrites every disk entry's analysis settings
        /// with the top-level values, so per-disk values set earlier do not survive.
        /// </summary>
        public void PrepareOptionModel()
        {
            WhatToAnalyseOptions options = WhatToAnalyseOptions;

            if (options == null)
                return;

            // Storing the id keeps the selection after reloading, since the id is a plain value
            // that can be written out.
            options.RootParsedSourceId = options.RootParsedSource == null ? 0 : options.RootParsedSource.Id;
            foreach (DiskAnalysisOptions diskOptions in options.AnalysisDiskOptions)
            {
                diskOptions.DiskId = diskOptions.Disk == null ? 0 : diskOptions.Disk.Id;
                foreach (DiskPartOptions partOptions in diskOptions.AnalysisParts)
                {
                    partOptions.VolumePartitionId = partOptions.VolumePartition == null ? 0 : partOptions.VolumePartition.Id;
                    partOptions.PartitionId = partOptions.Partition == null ? 0 : partOptions.Partition.Id;     
                }
                diskOptions.AnalyseSourceType = options.AnalyseSourceType;
                diskOptions.CalculateHashes = options.CalculateHashes;
                diskOptions.IsTriageAnalysis = options.IsTriageAnalysis;
                diskOptions.DetectPorn = options.DetectPorn;
                diskOptions.ExtractKeyframes = options.ExtractKeyframes;
                diskOptions.OcrAnalysis = options.OcrAnalysis;
                diskOptions.FaceRecognition = options.FaceRecognition;
                diskOptions.DetectEncryptedFiles = options.DetectEncryptedFiles;
                diskOptions.AnalyzersIds = options.AnalyzersIds;
                diskOptions.OcrAnalysisLanguageID = options.OcrAnalysisLanguageID;
                diskOptions.DetectSkin = options.DetectSkin;
                diskOptions.DetectGuns = options.DetectGuns;
                diskOptions.HashAlgorithm = options.HashAlgorithm;
                diskOptions.HashSizeLimitEnabled = options.HashSizeLimitEnabled;
                diskOptions.HashMaxFileSizeMB = options.HashMaxFileSizeMB;
                diskOptions.HashWhiteListIds = options.HashWhiteListIds;
                diskOptions.HashBlackListIds = options.HashBlackListIds;
                diskOptions.IsTriageAnalysis = options.IsTriageAnalysis;
                diskOptions.FaceClustering = options.FaceClustering;
                diskOptions.IsEntireDataSourceAnalysis = options.IsEntireDataSourceAnalysis;
                diskOptions.SelectedCarvingChoices = options.SelectedCarvingChoices;
                diskOptions.SelectedAnalysisChoices = options.SelectedAnalysisChoices;
                diskOptions.AnalysisProfileName = options.AnalysisProfileName;
                diskOptions.EnablePostProcessing = options.EnablePostProcessing;
                diskOptions.SnapshotsAnalysis = options.SnapshotsAnalysis;
                diskOptions.YaraSizeLimitEnabled = options.YaraSizeLimitEnabled;
                diskOptions.YaraMaxFileSizeMB = options.YaraMaxFileSizeMB;
                diskOptions.YaraRuleFiles = options.YaraRuleFiles;
                diskOptions.SigmaRuleFiles = options.SigmaRuleFiles;
                // The video keyframe settings come from the application-wide analysis settings,
                // not from WhatToAnalyseOptions. They are read again for each disk entry.
                IAnalysisSettings analysisSettings = AppServices.AnalysisSettings;
                diskOptions.VideoKeyFramesXSecondsForAFrame = analysisSettings.VideoKeyFramesXSecondsForAFrame;
                diskOptions.VideoKeyFramesChangeThreshold = analysisSettings.VideoKeyFramesChangeThreshold;

            }
        }

        public bool IsFileBasedSearchConfigured()
        {
            // Reports false when there are no WhatToAnalyseOptions to ask.
            return WhatToAnalyseOptions?.IsFileBasedSearchConfigured() ?? false;
        }

        /// <summary>
        /// Applies one cross-case flag to every disk entry. It does nothing when
        /// WhatToAnalyseOptions or its disk list is null.
        /// </summary>
        public void SetCrossCaseSearch(bool isCrossCaseSearchEnabled)
        {
            IReadOnlyList<DiskAnalysisOptions> optionsList = WhatToAnalyseOptions?.AnalysisDiskOptions ?? null;
            if (optionsList == null)
            {
                return; 
            }
            foreach (var option in optionsList)
            {
                option.CrossCaseSearchEnabled = isCrossCaseSearchEnabled;
            }
        }

        /// <summary>
        /// Expects WhatToAnalyseOptions to be non-null. It creates an empty AmazonObjectInfo only
        /// when none is present, so existing values are kept.
        /// </summary>
        public void EnsureAmazonS3OptionsInitialized()
        {
            if (WhatToAnalyseOptions.AmazonObjectInfo == null)
                WhatToAnalyseOptions.AmazonObjectInfo = new AmazonObjectInfo();
        }

        /// <summary>
        /// Resets the base options, then drops the Amazon object info. A later
        /// EnsureAmazonS3OptionsInitialized call recreates it empty. Like that method, this
        /// dereferences WhatToAnalyseOptions without a null check.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            WhatToAnalyseOptions.AmazonObjectInfo = null;
        }
    }
}

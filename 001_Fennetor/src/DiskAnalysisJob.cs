/*
 * Runs a disk analysis over the partitions and snapshot volumes chosen in the analysis options,
 * handing each one, with its file entries and a new profile, to a derived class through
 * ProcessVolume. Run first asks IsReady, then builds one profile per partition and per snapshot
 * volume, keyed by the volume's Id, and a map from each volume to its entries. It reports progress
 * after each volume and always ends by copying the accumulated status and calling Finish. Derived
 * classes use the protected helpers to store result batches, fill entry metadata, apply the size
 * limit and run work under logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;
using EvidenceCenter.Base.DataModel.Options;

internal abstract class DiskAnalysisJob : AnalysisTaskBase
{
    /// <summary>
    /// Held in bytes, though the constructor receives it in megabytes.
    /// </summary>
    private readonly int _maxFileSizeLimit;
    private readonly bool _checkExtensions;
    private readonly WhatToAnalyseOptions _analysisOptions;
    private int _progress;
    private int _total;

    protected int ProcessedCount
    {
        get => _progress;
        private set => _progress = value;
    }

    protected int TotalCount
    {
        get => _total;
        private set => _total = value;
    }

    protected DiskAnalysisJob(WhatToAnalyseOptions analysisOptions, bool checkExtensions, int maxFileSizeLimit)
    {
        _analysisOptions = analysisOptions;
        _checkExtensions = checkExtensions;
        // Converts megabytes to bytes, so a limit of 5 becomes 5 * 1024 * 1024 = 5242880.
        _maxFileSizeLimit = maxFileSizeLimit*1024*1024;
    }

    protected abstract IDatabaseSession Storage { get; }
    protected abstract void ProcessVolume(IDisk partition, IReadOnlyCollection<FileEntryInfo> data, Profile profile);
    protected abstract bool IsReady();
    protected abstract void Finish();
    protected virtual string ProgressMessage => "Searching";

    /// <summary>
    /// Fills repositories with the data from the files on the disk.
    /// </summary>
    public void Run()
    {
        try
        {
            if(!IsReady())
            {
                LogFailure(ProfileHelper.TransformText("", 1), Array.Empty<object>());
                return;
            }

            // Profiles are created and inserted into the primary filter here, before any volume is
            // processed.
            var profiles = MakeProfileDictionary(_analysisOptions.AnalysisDiskOptions);
            var dataByPart = MakeDictionaryFiles(_analysisOptions.AnalysisDiskOptions);
            
            FireProgress(ProgressMessage, 1);

            // With no volumes the loop never runs, so the percentage below is never divided by a
            // zero total.
            TotalCount = dataByPart.Count;

            foreach (var pair in dataByPart)
            {
                // Called once for each volume, before any work is done on it.
                CancelProcess();

                // A volume with no matching profile is logged with its location and skipped, but
                // it still counts toward progress.
                if (!profiles.TryGetValue(((IKeyAbstraction) pair.Key).Id, out var profile) || profile == null)
                    LogFailure(ProfileHelper.TransformText("", 1), new object[] { pair.Key.GetLocation() });
                else
                    ProcessVolume(pair.Key, pair.Value, profile);

                ProcessedCount++;
                // Progress is the share of volumes done, so the third of four volumes reports 100
                // * 3 / 4 = 75.
                FireProgress(ProgressMessage, (int) (100d * ProcessedCount / TotalCount));
            }
        }
        finally
        {
            // Runs even after the early return or an exception, so Status and Finish are always
            // reached.
            Status = StatusAccumulator.Status;
            Finish();
        }
    }

    protected bool ExceedsSizeLimit(long length, string fileName)
    {
        // With the flag off, no file is ever rejected, whatever its length.
        if(!_checkExtensions)
        {
            return false;
        }

        // A length equal to the limit still passes; only strictly larger files are logged and
        // rejected.
        if(length <= _maxFileSizeLimit)
        {
            return false;
        }

        ((IBasicLogger) base.Logger).LogMessage("File `{0}` does not meet the size condition {1}<{2}", new object[] { fileName, length, _maxFileSizeLimit });
        return true;
    }

    protected void SaveProfileBatch<TData> (
        int index,
        Profile profile, 
        IReadOnlyCollection<TData> data,
        OverviewType overviewType) 
        where TData : class, IArtifactRecord2, IDbRecord
    {
        // An empty batch returns at once, so it touches neither the profile, the storage nor the
        // success count.
        var count = data.Count;
        if(count == 0)
            return;

        profile.SaveNotStoredFiles();
        // The records are inserted and each item is saved in one transaction; only then is the
        // overview count stored, through the primary filter.
        Storage.RunWithTransaction(transaction =>
        {
            Storage.ModelHelper.InsertEnumerableInTransaction(transaction, data);
            CollectionHelper.ForEach(data, item => ArtifactEntry.SaveItem(Storage, transaction, item));
        });
        AppServices.GetPrimaryFilter().RunWithTransaction(transaction => OverviewRecord.StoreOverview(transaction, index, profile.Id, overviewType, count));

        StatusAccumulator.SuccessItem();
    }

    /// <summary>
    /// Ties an entry found in a file to its profile and partition, and gives it the file's path, size and times.
    /// </summary>
    protected static void FillFileEntry<TData>(IDisk container, Profile profile, TData entry, Fennetor.IO.FileInfo file)
        where TData : EvidenceCenter.DataModel.FileSystemEntryBasedItemBase<TData>, new()
    {
        entry.Profile = profile;
        // Uses the same Id that keys the profile dictionary, so the entry points to the volume its
        // profile was built for.
        entry.PartitionId = ((IKeyAbstraction) container).Id;
        entry.FullPath = file.FullName;
        entry.Size = file.Length;
        entry.CreationTimeUtc = file.CreationTimeUtc;
        entry.ModificationTimeUtc = file.LastWriteTimeUtc;
        entry.LastAccessTimeUtc = file.LastAccessTimeUtc;
    }

    /// <summary>
    /// Executes <paramref name="action"/> wrapping it with try-catch statement and logging.
    /// </summary>
    /// <param name="action"></param>
    protected void RunSafely(Action action)
    {
        // Failures are reported through FailureOccurred, so they reach the status accumulator that
        // Run copies into Status.
        ExceptionHelper.SafeLoggedHandler((IBasicLogger) base.Logger, action, FailureOccurred, null, false);
    }

    private static IReadOnlyDictionary<IDisk, List<FileEntryInfo>> MakeDictionaryFiles(IEnumerable<DiskAnalysisOptions> options)
    {
        var result = new Dictionary<IDisk, List<FileEntryInfo>>();

        // Parts with a null value or a null partition are skipped.
        foreach (var filesOnDisk in options.SelectMany(tuple => tuple.AnalysisParts))
        {
            var filesInPartition = filesOnDisk?.Partition;
            if(filesInPartition == null)
                continue;

            // A partition gets its own entries, while each non-null snapshot volume below it is
            // added with an empty list; a repeated key keeps the last value written.
            result[filesInPartition] = filesOnDisk.EntriesToAnalyze;
            foreach (var part in filesInPartition.GetSnapshots().OfType<Snapshot>().Select(p => p.GetFsInfo()).Where(p => p != null))
                result[part] = new List<FileEntryInfo>();
        }
        
        return result;
    }

    private static IReadOnlyDictionary<int, Profile> MakeProfileDictionary(IReadOnlyCollection<DiskAnalysisOptions> options)
    {
        var result = new Dictionary<int, Profile>();

        foreach (var d in options)
        {
            if(d == null)
                continue;

            foreach (var part in d.AnalysisParts)
            {
                var data = part?.Partition;
                if(data == null)
                    continue;
                
                // Each profile takes the volume's Id as PartitionId, the disk's Id and the current
                // session as its case.
                var tempProfile = new CommonFileProfile("Common Files in {0}")
                {
                    PartitionId = ((IKeyAbstraction) data).Id
                };

                tempProfile.SetDiskId(d.DiskId);
                tempProfile.CaseId = AppServices.CurrentSessionId;

                result[((IKeyAbstraction) data).Id] = tempProfile;

                foreach (var partition in data.GetSnapshots().OfType<Snapshot>())
                {
                    var volume = partition.GetFsInfo();
                    var vprofile = new CommonFileProfile("Common Files in {0}")
                    {
                        PartitionId = ((IKeyAbstraction) volume).Id
                    };

                    vprofile.SetDiskId(d.DiskId);
                    vprofile.CaseId = AppServices.CurrentSessionId;
                    
                    result[((IKeyAbstraction) volume).Id] = vprofile;
                }
            }
        }
        
        // Every profile, for partitions and snapshot volumes alike, is stored in a single insert
        // before Run looks them up by Id.
        AppServices.GetPrimaryFilter().ModelHelper.InsertEnumerable(result.Values);

        return result;
    }

    private void FailureOccurred()
    {
        StatusAccumulator.FailureOccurred();
    }
}

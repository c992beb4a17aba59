/*
 * Computes file hashes for the non-folder entries of a disk's file-system cache and matches them
 * against hash set databases. ProcessVolume opens the cache database, counts the files and then
 * either walks the given items or pages through the whole cache, BATCH_SIZE rows at a time.
 * HandleFileHash handles each page in parallel: it fills in missing hashes and creates one entry
 * per matching hash set. Results collect in a shared HashBatch, which is written out once it grows
 * past BATCH_SIZE and again at the end. Match counts per hash set go to the primary storage after
 * each volume, and public static helpers hash a single file or find its first matching set.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.Core.Analyzers;
using Fennetor.Core.Helpers;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Handles;
using Fennetor.IO.Hash;
using static Fennetor.IO.Interfaces.IoModels;
using Fennetor.IO.Model;
using EvidenceCenter.Base;
using EvidenceCenter.Base.DataModel.Options;
using EvidenceCenter.DataModel.Hash;

internal sealed class FileHashAnalyzer : DiskAnalysisJob
{
    /// <summary>
    /// Page size for every cache query, and also the queue length past which a HashBatch counts as
    /// full.
    /// </summary>
    const int BATCH_SIZE = 1000;
    const string HASHTASK = "CalculatingHashValues";

    /// <summary>
    /// The same condition drives the file count and the paging, so the two agree. It is built
    /// from the case database's SQL builder when the case-side analysis uses it, so the static
    /// hash helpers (used by the triage search, which opens no case) do not need a case.
    /// </summary>
    static string NotFolderCondition => ResourceLookup.Equal("IsFolder", false);
    /// <summary>
    /// Offset paging needs a fixed row order, so every page query sorts on the NativeAddr column.
    /// </summary>
    static readonly SortKey NativeAddressColumn = new SortKey(Guid.Empty, "NativeAddr", true);

    readonly HashAlgorithmType _hashAlgorithm;
    long _totalFilesCount;
    long _processedFilesCount;
    IReadOnlyList<HashSetDescriptor> _hashSetsForReset;
    IReadOnlyList<HashSetDescriptor> _hashSetsForCalc;

    /// <summary>
    /// Number of file entries matched per hash set id during the current volume; written out and
    /// cleared by ResetHashSetCounters.
    /// </summary>
    readonly Dictionary<int, int> _hashSetCounters = new Dictionary<int, int>();

    /// <summary>
    /// The ITaskLogger argument becomes the job's logger, and the size-limit flag and maximum size
    /// in MB go to the base job.
    /// </summary>
    public FileHashAnalyzer(WhatToAnalyseOptions whatToAnalyzeOptions, ITaskLogger scanOptions, IReadOnlyList<HashSetDescriptor> hashSetsForReset, IReadOnlyList<HashSetDescriptor> hashSetsForCalc) :
        base(whatToAnalyzeOptions, whatToAnalyzeOptions.HashSizeLimitEnabled, whatToAnalyzeOptions.HashMaxFileSizeMB)
    {
        base.Logger = scanOptions;
        this._hashSetsForReset = hashSetsForReset;
        this._hashSetsForCalc = hashSetsForCalc;
        _hashAlgorithm = whatToAnalyzeOptions.HashAlgorithm;
    }

    /// <summary>
    /// Primary session that ResetHashSetCounters writes the hash set counters to; the file hashes
    /// go to the per-partition cache database instead.
    /// </summary>
    protected override IDatabaseSession Storage => AppServices.GetPrimaryFilter();

    protected override string ProgressMessage => HASHTASK;

    /// <summary>
    /// Replaces both hash set lists with their valid members, turning a null list into an empty
    /// one, and always reports ready.
    /// </summary>
    protected override bool IsReady()
    {
        _hashSetsForReset = FilterDatabases(_hashSetsForReset);
        _hashSetsForCalc = FilterDatabases(_hashSetsForCalc);
        return true;
    }

    protected override void Finish()
    {
        // nothing to close
    }

    IReadOnlyCollection<IHashSetDescriptor> GetMatchingHashSets(IReadOnlyList<IHashSetDescriptor> hashSets, FileHashInfo fileHash)
    {
        var resultHashSets = hashSets.Where(hashSet => KnownHashChecker.IsKnownHash(hashSet, fileHash, _hashAlgorithm)).ToArray();
        return resultHashSets;
    }

    /// <summary>
    /// Returns null when the partition has no cache database or when SelfCheckCacheStatus fails;
    /// ProcessVolume then skips the volume.
    /// </summary>
    IDatabaseSession GetDatabaseEntity(IDisk container)
    {
        IDatabaseSession db = FileSystemCacheModel.GetFileSystemByPartitionId(((IKeyAbstraction)container).Id)?.DbCacheInstance;
        if (db == null)
        {
            LogInfo("Cannot get database instance. Hash analysis is not supported for this image type or errors were occurred during file system cache filling task.");
            return null;
        }
        // The cache status is read only for the failure message below.
        if (SelfCheckCacheStatus(container, out var cacheStatus))
            return db;
        LogFailure("Cache db is not available, cache status: {0}", cacheStatus);
        return null;
    }

    IReadOnlyList<HashSetDescriptor> FilterDatabases(IReadOnlyList<HashSetDescriptor> databases)
    {
        if (databases == null)
        {
            return new List<HashSetDescriptor>();
        }
        var accessibleDbs = new List<HashSetDescriptor>();
        foreach (var db in databases)
            if (db.IsDbValid)
                accessibleDbs.Add(db);
            else
                LogFailure("Hashset database is not accessible at '{0}'", db.Path);
        return accessibleDbs;
    }

    sealed class HashBatch
    {
        ConcurrentQueue<FileHashInfo> _fileHashQueue;
        ConcurrentQueue<EvidenceCenter.DataModel.Hash.FileHashEntry> _fileEntryQueue;

        public HashBatch()
        {
            _fileHashQueue = new ConcurrentQueue<FileHashInfo>();
            _fileEntryQueue = new ConcurrentQueue<EvidenceCenter.DataModel.Hash.FileHashEntry>();
        }

        public ConcurrentQueue<FileHashInfo> GetFileHashQueue() => _fileHashQueue;
        public ConcurrentQueue<EvidenceCenter.DataModel.Hash.FileHashEntry> GetFileEntryQueue() => _fileEntryQueue;
        /// <summary>
        /// Strict comparison: the batch counts as full only at 1001 queued hashes. Because the
        /// check runs after a whole page, the queue can hold almost two pages' worth before it is
        /// saved.
        /// </summary>
        public bool IsBatchFull() => GetFileHashQueue().Count > BATCH_SIZE;

        public void EnqueueFileHash(FileHashInfo fileHash) => GetFileHashQueue().Enqueue(fileHash);
        public void EnqueueFileEntry(EvidenceCenter.DataModel.Hash.FileHashEntry hashSetEntry) => GetFileEntryQueue().Enqueue(hashSetEntry);

        /// <summary>
        /// Swaps in new queues instead of draining the old ones.
        /// </summary>
        public void Clear()
        {
            _fileHashQueue = new ConcurrentQueue<FileHashInfo>();
            _fileEntryQueue = new ConcurrentQueue<EvidenceCenter.DataModel.Hash.FileHashEntry>();
        }
    }

    /// <summary>
    /// Writes the queued hashes, then saves the queued hash set entries to the profile, and clears
    /// the batch in every case, so a failed save drops that batch's data.
    /// </summary>
    void SaveHashesToDb(IDatabaseSession db, IDisk container, HashBatch batch, Profile profile)
    {
        try
        {
            var total = batch.GetFileHashQueue().Count;
            ((IBasicLogger)base.Logger).Trace("Total calculated hashes in batch: {0}", total);
            if (total > 0)
            {
                // All hash rows of the batch are inserted in one transaction; only the fields in
                // FileHashInfo.FieldsToUpdate are written.
                db.RunWithTransaction(transaction =>
                {
                    var customFields = FileHashInfo.FieldsToUpdate;
                    foreach (var fileHash in batch.GetFileHashQueue())
                    {
                        db.ModelHelper.InsertFieldValues(transaction, fileHash, customFields, fileHash.GetValuesToStore(db.DbEngine));
                    }
                });
            }
            // Runs even when no hash was queued, because a file whose stored hash matches a set
            // adds entries without new hash values.
            SaveProfileBatch<EvidenceCenter.DataModel.Hash.FileHashEntry>(container.DiskId, profile, batch.GetFileEntryQueue(), OverviewType.HashSetMatches);
        }
        finally
        {
            batch.Clear();
        }
    }

    protected override void ProcessVolume(IDisk container, IReadOnlyCollection<FileEntryInfo> items, Profile profile)
    {
        var db = GetDatabaseEntity(container);
        if (db == null)
            return;
        _processedFilesCount = 0;
        // The count covers all non-folder rows of the cache, even when only some items are
        // processed, and it is the denominator for progress.
        _totalFilesCount = db.ModelHelper.CountWithQuery<FileHashInfo>(NotFolderCondition, (IDbConnection)null);
        ((IBasicLogger)base.Logger).Trace("Hash calculation started for '{0}'. {1} files to process", container.GetLocation(), _totalFilesCount);
        // An empty item list means the whole cache is processed page by page.
        if (items.Count != 0)
            CalculateHashes(db, container, items, profile);
        else
            CalculateHashInDataBaseCacheBulk(db, container, profile);
        // Counters are written and cleared per volume, so the next volume starts from zero.
        ResetHashSetCounters(container.DiskId, profile.Id);
    }

    void CalculateHashInDataBaseCacheBulk(IDatabaseSession db, IDisk container, Profile profile)
    {
        var batch = new HashBatch();
        int offset = 0;
        // Example: 2500 files give pages at offsets 0, 1000 and 2000.
        while (offset < _totalFilesCount)
        {
            CancelProcess();
            IncrementProgress();
            RunSafely(() => ProcessDbBatch(db, container, batch, profile, offset, NotFolderCondition));
            // A full page is counted even when the last page holds fewer rows.
            _processedFilesCount += BATCH_SIZE;
            offset += BATCH_SIZE;
        }
        SaveHashesToDb(db, container, batch, profile);
    }

    /// <summary>
    /// Folders are walked recursively through the file system; a single file is looked up by its
    /// address and parent address pair, at offset 0, as one page. The final save flushes whatever
    /// stayed below the batch limit.
    /// </summary>
    void CalculateHashes(IDatabaseSession db, IDisk container, IReadOnlyCollection<FileEntryInfo> fileEntryInfos, Profile profile)
    {
        var batch = new HashBatch();
        foreach (var fileEntry in fileEntryInfos)
        {
            if (fileEntry.IsFolder)
            {
                using (var directory = Fennetor.IO.Model.DirectoryInfoModel.Create(fileEntry.Path, fileEntry.Addr, fileEntry.ParentAddr))
                {
                    RunSafely(() => CalculateHashInFileSystem(db, container, directory, profile, batch));
                }
            }
            else
            {
                var nativeAddress = ResourceLookup.Equal("NativeAddr", fileEntry.Addr);
                var nativeParentAddress = ResourceLookup.Equal("NativeParentAddr", fileEntry.ParentAddr);
                RunSafely(() => ProcessDbBatch(db, container, batch, profile, 0, ResourceLookup.And(nativeAddress, nativeParentAddress)));
            }
        }
        SaveHashesToDb(db, container, batch, profile);
    }

    /// <summary>
    /// Subdirectories are handled first, each in its own RunSafely call, and then this directory's
    /// own files are paged by its SubFilesCount.
    /// </summary>
    void CalculateHashInFileSystem(IDatabaseSession db, IDisk container, DirectoryInfo directory, Profile profile, HashBatch batch)
    {
        CancelProcess();
        directory.ForEachDirectory(subDirectory => RunSafely(() => CalculateHashInFileSystem(db, container, subDirectory, profile, batch)), "*");
        var folderPath = ResourceLookup.Equal("NativeParentAddr", directory.NativeAddress);
        // Example: 2300 sub-files give queries at offsets 0, 1000 and 2000.
        for (int offset = 0; offset < directory.SubFilesCount; offset += BATCH_SIZE)
        {
            CancelProcess();
            RunSafely(() => ProcessDbBatch(db, container, batch, profile, offset, ResourceLookup.And(folderPath, NotFolderCondition)));
        }
        _processedFilesCount += directory.SubFilesCount;
        IncrementProgress();
    }

    /// <summary>
    /// Combines finished volumes with the fraction done in the current one.
    /// </summary>
    void IncrementProgress()
    {
        double partitionProgress = _processedFilesCount / (double)_totalFilesCount;
        // Example: ProcessedCount 2, TotalCount 4 and half of this volume done give 100 * 2.5 / 4,
        // which is 62 after truncation.
        FireProgress(ProgressMessage, (int)(100d * (ProcessedCount + partitionProgress) / TotalCount));
    }

    /// <summary>
    /// The result is just container.IsRemovable(); the cache status is only logged and passed out.
    /// </summary>
    bool SelfCheckCacheStatus(IDisk container, out FileSystemCacheStatus status)
    {
        ((IBasicLogger)base.Logger).Trace("Waiting for cache, current cache status: {0}", ((FileSystemRecord)container).CacheStatus);
        bool isConfigured = container.IsRemovable();
        status = ((FileSystemRecord)container).CacheStatus;
        return isConfigured;
    }

    void ProcessDbBatch(IDatabaseSession db, IDisk container, HashBatch batch, Profile profile, int offset, string condition)
    {
        // Fetches up to BATCH_SIZE non-folder rows at the offset, filtered by the condition and
        // ordered by NativeAddr.
        var fileHashInfos = db.ModelHelper.SelectPageQuery<FileHashInfo>(offset, NativeAddressColumn, BATCH_SIZE, condition, (object)null, (IDbConnection)null);
        if (fileHashInfos != null)
        {
            ParallelExtensions.ParallelForEachCancellable(fileHashInfos, Task, fileHash => HandleFileHash(container, fileHash, batch, profile));
        }
        // Checked after the whole page has been handled, so the page is never split across saves.
        if (batch.IsBatchFull())
        {
            SaveHashesToDb(db, container, batch, profile);
        }
    }

    /// <summary>
    /// Lazy iterator: the hash is computed only when HandleFileHash enumerates it. A missing file
    /// or a hashing error yields nothing.
    /// </summary>
    IEnumerable<EvidenceCenter.DataModel.Hash.FileHashEntry> GetHashSetEntries(FileHashInfo fileHash, FileInfo file)
    {
        if (file == null || !file.Exists)
        {
            ((IBasicLogger)base.Logger).Trace("Hash could not be calculated for file: '{0}'",
                file?.FullName ?? fileHash.NativeAddress.ToString());
            yield break;
        }
        try
        {
            // Fills only hashes that are empty, so values already stored in the cache are not
            // recalculated.
            CalculateHashIfNeeded(file, _hashAlgorithm, (IBasicLogger)base.Logger, fileHash);
        }
        catch (Exception e)
        {
            LogExceptionError("Error occurred while calculation hash for file: '{0}'", e, file.FullName);
            yield break;
        }
        // Each match marks the hash for storing, records the set id on it and yields one entry. A
        // set present in both lists yields two entries.
        foreach (var hashSet in GetMatchingHashSets(_hashSetsForReset, fileHash))
        {
            fileHash.NeedToStore = true;
            fileHash.HashDescriptorIds.Add(hashSet.Id);
            yield return new EvidenceCenter.DataModel.Hash.FileHashEntry(file.NativeAddress, file.NativeParentAddress, fileHash)
            {
                HashSetDescriptionId = hashSet.Id
            };
        }
        foreach (var hashSet in GetMatchingHashSets(_hashSetsForCalc, fileHash))
        {
            fileHash.NeedToStore = true;
            fileHash.HashDescriptorIds.Add(hashSet.Id);
            yield return new EvidenceCenter.DataModel.Hash.FileHashEntry(file.NativeAddress, file.NativeParentAddress, fileHash)
            {
                HashSetDescriptionId = hashSet.Id
            };
        }
    }

    /// <summary>
    /// Example: set id 7 matched 3 files, giving one record with value "7" and count 3 for this
    /// session and profile.
    /// </summary>
    void ResetHashSetCounters(int sessionId, int profileId)
    {
        Storage.ModelHelper.InsertEnumerable((IEnumerable<IDbRecord>)_hashSetCounters.Select(pair =>
        {
            var record = new MetadataRecord(sessionId, profileId, "HashSetDescriptionId", NameMatcher.ToInvariantString(pair.Key));
            record.SetCount(pair.Value);
            return record;
        }));
        _hashSetCounters.Clear();
    }

    /// <summary>
    /// Each algorithm runs only if its flag is set and its field is still empty. A null result
    /// leaves the field empty and NeedToStore unchanged.
    /// </summary>
    static void CalculateHashIfNeeded(FileInfo file, HashAlgorithmType hashAlgorithm, IBasicLogger log, FileHashInfo fileHash)
    {
        log.Trace("File hash calculation for file: '{0}'", file.FullName);

        if (hashAlgorithm.HasFlag(HashAlgorithmType.SHA1) && string.IsNullOrEmpty(fileHash.Sha1))
        {
            var sha1 = file.GetSha1();
            if (sha1 != null)
            {
                fileHash.NeedToStore = true;
                fileHash.Sha1 = HashHelper.GetHashString(sha1);
            }
        }

        if (hashAlgorithm.HasFlag(HashAlgorithmType.SHA256) && string.IsNullOrEmpty(fileHash.Sha256))
        {
            var sha256 = file.GetSha256();
            if (sha256 != null)
            {
                fileHash.NeedToStore = true;
                fileHash.Sha256 = HashHelper.GetHashString(sha256);
            }
        }

        if (hashAlgorithm.HasFlag(HashAlgorithmType.MD5) && string.IsNullOrEmpty(fileHash.Md5))
        {
            var md5 = file.GetMd5();
            if (md5 != null)
            {
                fileHash.NeedToStore = true;
                fileHash.Md5 = HashHelper.GetHashString(md5);
            }
        }
    }

    /// <summary>
    /// Starts from an empty FileHashInfo, so every selected algorithm is computed; it needs no
    /// database or case.
    /// </summary>
    public static FileHashInfo ComputeFileHash(FileInfo file, HashAlgorithmType hashAlgorithm, IBasicLogger log)
    {
        var ret = new FileHashInfo();
        CalculateHashIfNeeded(file, hashAlgorithm, log, ret);
        return ret;
    }

    /// <summary>
    /// Returns only the first matching set, or null when none matches, unlike GetMatchingHashSets,
    /// which returns every match.
    /// </summary>
    public static IHashSetDescriptor FindMatchingHashSet(IReadOnlyList<IHashSetDescriptor> databases, FileHashInfo fileHash, HashAlgorithmType hashAlgorithm)
    {
        return databases.FirstOrDefault(hashSet => KnownHashChecker.IsKnownHash(hashSet, fileHash, hashAlgorithm));
    }

    /// <summary>
    /// Runs in parallel for each row of a page and shares the batch with the other calls.
    /// </summary>
    void HandleFileHash(IDisk container, FileHashInfo fileHash, HashBatch batch, Profile profile)
    {
        // Files over the size limit are skipped before the file is opened.
        if (ExceedsSizeLimit(fileHash.Size, fileHash.FullName))
            return;
        CancelProcess();
        using (var file = Fennetor.IO.Model.FileInfoModel.CreateFromCache(((IKeyAbstraction)container).Id, fileHash.NativeAddress, fileHash.NativeParentAddress))
        {
            foreach (var hashSetEntry in GetHashSetEntries(fileHash, file))
            {
                FillFileEntry<EvidenceCenter.DataModel.Hash.FileHashEntry>(container, profile, hashSetEntry, file);
                // The first match for a set id starts its counter at 0 before it is incremented.
                if (!_hashSetCounters.ContainsKey(hashSetEntry.HashSetDescriptionId))
                    _hashSetCounters[hashSetEntry.HashSetDescriptionId] = 0;
                _hashSetCounters[hashSetEntry.HashSetDescriptionId]++;
                batch.EnqueueFileEntry(hashSetEntry);
            }
            // Only hashes that were computed or matched are queued, so unchanged rows are not
            // rewritten.
            if (fileHash.NeedToStore)
            {
                batch.EnqueueFileHash(fileHash);
            }
        }
    }
}

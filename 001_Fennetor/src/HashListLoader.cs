/*
 * Turns hash lists into per-algorithm bucket files on disk, as one link in a chain of loaders
 * where the first available link does the loading and the rest are skipped. Load sorts each valid
 * hash into an in-memory set picked by the hash's leading characters. AddHash counts buffered
 * hashes and triggers Flush, which appends every non-empty set to its matching file and empties
 * it. BuildHashFilePaths fixes the set-to-file mapping beforehand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fennetor.Core.Analyzers;
using Fennetor.Core.Logging;

// ReSharper disable StringLiteralTypo

internal abstract class HashListLoader : IChainedResource, IDisposable
{
    private const int MaxBufferedHashes = 3000000;
    private int bufferedCount = 0;

    protected const string Md5Name = "MD5", Sha1Name = "SHA-1", Sha256Name = "SHA-256";
    private const int HASH_SUBDIRS_SIZE = 32, HASH_SUBFILES_SIZE = 40, HASH_FILE_NAME_SIZE = 64;

    /// <summary>
    /// Expected hex-string length per algorithm; entries of any other length are logged and skipped
    /// in Load.
    /// </summary>
    protected static readonly IReadOnlyDictionary<HashAlgorithmType, int> HashLengths = new Dictionary<HashAlgorithmType, int>
    {
        [HashAlgorithmType.MD5] = HASH_SUBDIRS_SIZE,
        [HashAlgorithmType.SHA1] = HASH_SUBFILES_SIZE,
        [HashAlgorithmType.SHA256] = HASH_FILE_NAME_SIZE
    };

    private IChainedResource next;
    private readonly string path;

    protected HashListLoader(string p) => path = p;

    protected abstract bool IsAvailable();

    protected abstract bool CanLoad();

    protected abstract void SetReady(bool value);

    protected abstract IReadOnlyCollection<HashAlgorithmType> GetSupportedTypes();

    protected abstract IEnumerable<Tuple<HashAlgorithmType, string>> GetHashEntries();

    public void SetNext(IChainedResource resource)
    {
        // Walks to the tail, so each call appends the resource after every link added before it.
        if (next is null) next = resource; else next.SetNext(resource);
    }

    /// <summary>
    /// Only the first available link in the chain loads; a chain with no available link does
    /// nothing.
    /// </summary>
    public void Attach(IHashSetDescriptor target)
    {
        if (IsAvailable())
        {
            Load(target);
        }
        else
        {
            next?.Attach(target);
        }
    }

    public bool IsAttached()
    {
        // A missing file at this loader's path ends the check at once, without asking any later
        // link.
        if (!File.Exists(path))
        {
            return false;
        }

        if (IsAvailable())
        {
            return true;
        }

        if (next != null)
        {
            return next.IsAttached();
        }

        return false;
    }

    private static readonly char[] TrimChars = { '\r', '\n', '\t', ' ' };

    /// <summary>
    /// Returns an empty string for a null reader, the end of the stream or a blank line, so callers
    /// treat all three alike.
    /// </summary>
    protected static string ReadTrimmedLine(StreamReader reader)
    {
        if (reader is null)
        {
            return string.Empty;
        }

        var line = reader.ReadLine();
        if (string.IsNullOrWhiteSpace(line))
        {
            return string.Empty;
        }

        return line.Trim(TrimChars);
    }

    public abstract void Dispose();

    private void Load(IHashSetDescriptor target)
    {
        var basePath = target.WelrafenHashSetDbFullPath;
        var prefixLength = target.PrefixLength;
        var filesPerFolder = target.FilesInFolder;

        // One set and one file per possible prefix value: prefixLength 2 gives 16^2 = 256.
        var hashTablesSize = (int)Math.Pow(16, prefixLength);
        var writers = new Dictionary<HashAlgorithmType, List<string>>();
        var algorithms = GetSupportedTypes();

        // Drops the enum's default value so it never gets tables or files.
        algorithms = algorithms.Where(d => d != default(HashAlgorithmType)).ToList();

        var hashTables = new Dictionary<HashAlgorithmType, HashSet<string>[]>();

        foreach (var algorithm in algorithms)
        {
            hashTables[algorithm] = new HashSet<string>[hashTablesSize];
            writers[algorithm] = BuildHashFilePaths(basePath, filesPerFolder, hashTablesSize, algorithm);
        }

        // Enumerates GetHashEntries again after each full pass until CanLoad returns true; if it
        // is already true, nothing is read.
        while (!CanLoad())
        {
            foreach (var (algorithm, hash) in GetHashEntries())
            {
                if (!algorithms.Contains(algorithm) || hash.Length != HashLengths[algorithm])
                {
                    AppServices.SecondaryStore.LogError($"Hash value {hash} is not supported or has incorrect length and will be skipped");
                    continue;
                }

                // The index must be below hashTablesSize or the array lookup in AddHash throws.
                var hashIndex = ArtifactPathHelper.ParseLeadingHex(hash, prefixLength);
                AddHash(hashTables, writers, hashIndex, algorithm, hash);
            }
        }

        // Writes whatever is still buffered after the last pass.
        Flush(hashTables, writers);
    }

    private void AddHash(Dictionary<HashAlgorithmType, HashSet<string>[]> hashTables, IReadOnlyDictionary<HashAlgorithmType, List<string>> writers, int hashIndex, HashAlgorithmType algorithm, string hash)
    {
        var table = hashTables[algorithm][hashIndex];
        if (table is null)
        {
            table = new HashSet<string>();
            hashTables[algorithm][hashIndex] = table;
        }

        table.Add(hash);
        // Counts each Add call, duplicates included, so the limit caps calls rather than distinct
        // hashes.
        bufferedCount++;

        if (bufferedCount >= MaxBufferedHashes)
        {
            Flush(hashTables, writers);
        }
    }

    private void Flush(Dictionary<HashAlgorithmType, HashSet<string>[]> hashTables, IReadOnlyDictionary<HashAlgorithmType, List<string>> writers)
    {
        HashAlgorithmType algorithm;
        HashSet<string>[] tables;

        // Sets deduplicate only between flushes; a hash seen again after a flush is appended to
        // its file again.
        bufferedCount = 0;

        foreach (var pair in hashTables)
        {
            (algorithm, tables) = (pair.Key, pair.Value);

            for (var index = 0; index < writers[algorithm].Count; index++)
            {
                var table = tables[index];
                if (table is null || table.Count == 0)
                {
                    continue;
                }

                // Opens in append mode so output from earlier flushes is kept.
                using (var writer = new StreamWriter(writers[algorithm][index], true))
                {
                    foreach (var hash in table)
                    {
                        writer.WriteLine(hash);
                    }
                }

                table.Clear();
            }
        }
    }

    private List<string> BuildHashFilePaths(string basePath, int filesPerFolder, int hashTablesSize, HashAlgorithmType algorithm)
    {
        var paths = new List<string>();

        int index = 0, folderIndex;
        string filePath;
        while (index < hashTablesSize)
        {
            // E.g. 256 tables, 16 files per folder, index 37: folder 37/16 = 2, file 37 − 32 = 5.
            folderIndex = index / filesPerFolder;
            var fileIndex = index - folderIndex * filesPerFolder;
            // Shifts the folder number by hashTablesSize / filesPerFolder, so index 37 lands in
            // folder 2 + 16 = 18.
            folderIndex += hashTablesSize / filesPerFolder;
            filePath = ArtifactPathHelper.BuildHashFilePath(ArtifactPathHelper.BuildFolderPath(basePath, folderIndex), algorithm, fileIndex);
            paths.Add(filePath);
            index++;
        }

        return paths;
    }
}

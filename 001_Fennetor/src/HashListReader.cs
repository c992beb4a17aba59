/*
 * Reads a hash list text file whose columns are separated by double-quote characters and passes
 * its MD5 and SHA1 columns to the HashListLoader base. IsAvailable and GetSupportedTypes each open
 * their own temporary reader on the file. GetSupportedTypes fills headerIndex, which
 * GetHashEntries needs before it can map a row's columns to algorithms. GetHashEntries reads one
 * line per call from the long-lived reader and sets the ready flag once that stream ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core.Analyzers;
using Fennetor.IO;

internal sealed class HashListReader : HashListLoader
{
    private const char Separator = '"';
    private const int ExpectedFirstLineLength = 90;
    /// <summary>
    /// Each position must hold the separator in the checked line. The largest index is 89, so the
    /// line must be at least ExpectedFirstLineLength (90) characters long.
    /// </summary>
    private static readonly int[] ExpectedValues = {0, 41, 43, 76, 78, 87, 89};

    private Dictionary<HashAlgorithmType, int> headerIndex;

    private readonly StreamReader _reader;

    private readonly string filePath;

    private bool isValid;

    public HashListReader(string hashesFilePath) : base(hashesFilePath)
    {
        filePath = hashesFilePath;
        _reader = new StreamReader(hashesFilePath);
    }

    protected override bool CanLoad()
    {
        return isValid;
    }

    protected override void SetReady(bool value)
    {
        isValid = value;
    }

    protected override bool IsAvailable()
    {
        using (var tempReader = new StreamReader(filePath))
        {
            // The first line is discarded, so only the next line's separator layout decides
            // availability.
            if (tempReader.ReadLine() == null)
                return false;
            var line = ReadTrimmedLine(tempReader);
            if (string.IsNullOrWhiteSpace(line))
                return false;
            if (line.Length < ExpectedFirstLineLength)
                return false;
            return ExpectedValues.All(a => line[a] == Separator);
        }
    }

    protected override IReadOnlyCollection<HashAlgorithmType> GetSupportedTypes()
    {
        using (var tempReader = new StreamReader(filePath))
        {
            // headerIndex is rebuilt on every call. If the same algorithm name appears in two
            // columns, Add throws on the duplicate key.
            headerIndex = new Dictionary<HashAlgorithmType, int>();
            var hashes = ReadTrimmedLine(tempReader).Split(Separator);
            for (var i = 0; i < hashes.Length; i++)
            {
                if (NameMatcher.AreEqual(Md5Name, hashes[i]))
                    headerIndex.Add(HashAlgorithmType.Md5, i);
                if (NameMatcher.AreEqual(Sha1Name, hashes[i]))
                    headerIndex.Add(HashAlgorithmType.Sha1, i);
            }

            return headerIndex.Keys;
        }
    }

    protected override IEnumerable<Tuple<HashAlgorithmType, string>> GetHashEntries()
    {
        if (_reader.EndOfStream)
        {
            SetReady(true);
            return Enumerable.Empty<Tuple<HashAlgorithmType, string>>();
        }

        string hashesCSV = ReadTrimmedLine(_reader);

        // A blank line yields no entries and leaves the ready flag unset; only reaching the end of
        // the stream sets it.
        if (string.IsNullOrWhiteSpace(hashesCSV))
            return Enumerable.Empty<Tuple<HashAlgorithmType, string>>();

        var entries = new List<Tuple<HashAlgorithmType, string>>();
        var hashes = hashesCSV.Split(Separator);
        foreach (var headers in headerIndex)
        {
            int ind = headers.Value;
            // A row with fewer columns than the header gets an empty hash for each missing column.
            // For example, a row that splits into 3 parts while SHA1 sits at index 5 yields (Sha1,
            // "").
            string result = ind >= hashes.Length ? string.Empty : hashes[ind];
            entries.Add(new Tuple<HashAlgorithmType, string>(headers.Key, result));
        }

        return entries;
    }

    public override void Dispose()
    {
        // The empty using block disposes the long-lived reader.
        using (_reader) { }
    }
}

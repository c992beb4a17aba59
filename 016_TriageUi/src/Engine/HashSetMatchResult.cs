using Fennetor.IO.Hash;

/// <summary>
/// A file the search matched against a hash set: the set is named by its label.
/// </summary>
public class HashSetMatchResult : FoundProfile, IFileHashPackIoAndInfoSearchResult, IFileHashPackIo
{
    private readonly FileHashEntry _entry;

    public HashSetMatchResult(FileHashEntry entry) : base(entry)
    {
        _entry = entry;
    }

    public IFileHashPackIo GetFileHashPackIo() => this;

    public string GetFileHashPackName() => _entry.Source.Label;

    public FileHashInfo GetFileHash() => _entry.FileHash;
}

using Fennetor.IO.Hash;

/// <summary>
/// A found file whose hash is in one of the selected hash sets.
/// </summary>
public interface IFileHashPackIoAndInfoSearchResult : IProfileSearchResult
{
    IFileHashPackIo GetFileHashPackIo();

    FileHashInfo GetFileHash();
}

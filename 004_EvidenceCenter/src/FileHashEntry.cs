/*
 * Read-only record that ties a file hash to the profile it belongs to and the hash set descriptor
 * it came from. All three values are set once in the constructor.
 */
using Fennetor.IO.Hash;

public class FileHashEntry : ProfileEntry
{
    private readonly IProfile _profile;
    private readonly FileHashInfo _fileHashInfo;
    private readonly IHashSetDescriptor _source;

    public IProfile Profile
    {
        get { return _profile; }
    }

    public FileHashInfo FileHash
    {
        get { return _fileHashInfo; }
    }

    public IHashSetDescriptor Source
    {
        get { return _source; }
    }

    public FileHashEntry(IProfile profile, FileHashInfo fileHashInfo, IHashSetDescriptor source)
    {
        _profile = profile;
        _fileHashInfo = fileHashInfo;
        _source = source;
    }
}

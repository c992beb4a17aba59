/// <summary>
/// A hash set the search matches file hashes against.
/// </summary>
public interface ChainTarget
{
    int Id { get; }

    /// <summary>
    /// The folder the hash set's files are kept in.
    /// </summary>
    string Path { get; }

    /// <summary>
    /// How many leading hex digits of a hash choose its table.
    /// </summary>
    int PrefixLength { get; }

    int FilesInFolder { get; }
}

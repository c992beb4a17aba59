/// <summary>
/// Document properties read from a file (author, copyright, company, comments, keywords, duration)
/// and its encrypted/hidden/read-only/system flags.
/// </summary>
public interface IFileRecord
{
    string Author { get; }
    string Copyright { get; }
    string Company { get; }
    string Comments { get; }
    string[] Keywords { get; }
    double Duration { get; }
    bool IsEncrypted { get; }
    bool IsHidden { get; }
    bool IsReadOnly { get; }
    bool IsSystem { get; }
}

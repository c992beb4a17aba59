/// <summary>
/// The export attributes of a found file: its size, hash, where it came from and went to, who
/// owns it, its times and the notes kept on it.
/// </summary>
public interface IFileAttributes
{
    int Attempts { get; }
    long Size { get; }
    string Hash { get; }
    string Source { get; }
    string Destination { get; }
    string Owner { get; }
    string Category { get; }
    System.DateTime CreatedAt { get; }
    System.DateTime ModifiedAt { get; }
    System.DateTime AccessedAt { get; }
    string Comment { get; }
    string Notes { get; }
}

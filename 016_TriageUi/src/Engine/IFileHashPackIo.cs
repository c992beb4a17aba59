/// <summary>
/// The hash set that a file matched.
/// </summary>
public interface IFileHashPackIo
{
    string GetFileHashPackName();
}

namespace Fennetor.Core.Model.Interfaces
{
    /// <summary>
    /// A file or folder entry of a file system tree.
    /// </summary>
    public interface IFileEntry
    {
        string Path { get; }

        FileEntryType EntryType { get; }

        string DisplayName { get; }
    }
}

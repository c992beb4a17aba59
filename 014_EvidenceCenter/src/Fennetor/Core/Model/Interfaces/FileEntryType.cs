namespace Fennetor.Core.Model.Interfaces
{
    /// <summary>
    /// What a node of the file system tree stands for: a file, a folder, or the disk at its root.
    /// </summary>
    public enum FileEntryType
    {
        File,
        Folder,
        Disk
    }
}

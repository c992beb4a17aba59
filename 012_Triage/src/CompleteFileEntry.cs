/// <summary>
/// A file entry that carries its complete dates: UTC, local and the disk they were read on. Its
/// subclasses implement <see cref="Fennetor.IO.IFileSystemCompleteDateTimeInfo"/>, through which
/// the local-time columns read them; entries of other kinds only fill the UTC columns.
/// </summary>
public abstract class CompleteFileEntry : Fennetor.Core.FileEntry
{
}

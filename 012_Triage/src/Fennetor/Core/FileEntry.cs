namespace Fennetor.Core
{
    /// <summary>
    /// A file or folder of a case's file system as the item lists show it: a keyed item whose
    /// subclasses implement the file-system date interfaces (<see cref="Fennetor.IO.IFileSystemUtcDateTimeInfo"/>
    /// at least), through which the date columns read it.
    /// </summary>
    public abstract class FileEntry : IKeyAbstraction
    {
        public abstract KeyAbstractionType KeyAbstractionType { get; }

        public abstract int Id { get; }
    }
}

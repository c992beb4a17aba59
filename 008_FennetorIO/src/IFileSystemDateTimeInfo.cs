namespace Fennetor.IO
{
    /// <summary>
    /// The UTC and the local dates of a file system entry.
    /// </summary>
    public interface IFileSystemDateTimeInfo : IFileSystemUtcDateTimeInfo, IFileSystemLocalDateTimeInfo
    {
    }
}

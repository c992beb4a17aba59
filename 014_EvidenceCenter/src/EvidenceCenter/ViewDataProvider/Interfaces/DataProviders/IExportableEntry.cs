namespace EvidenceCenter.ViewDataProvider.Interfaces.DataProviders
{
    /// <summary>
    /// A file or folder of a file-system view that the file system export takes.
    /// </summary>
    public interface IExportableEntry
    {
    }
}

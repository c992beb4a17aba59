/*
 * Lets a type hand out the provider that supplies its export data.
 */
namespace EvidenceCenter.Tasks.Export.DataProvider
{
    public interface IExportable
    {
        IExportDataProvider ExportDataProvider { get; }
    }
}

/*
 * Export source with settable source and task names, a HasDataToExport check, and one call that
 * runs the wizard and starts the export.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.DataProviders
{
    public interface IFileSystemExportDataProvider
    {
        string SourceName { get; set; }
        string TaskName { get; set; }
        bool HasDataToExport { get; }

        void RunWizardAndStartExport();
    }
}

/// <summary>
/// Makes a new triage exporter for each export.
/// </summary>
public interface IDataExporterFactory
{
    IExportSource Create();
}

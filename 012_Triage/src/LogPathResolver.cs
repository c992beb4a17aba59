/*
 * Resolves a Triage folder under the application folder and its Logs subfolder, and creates task
 * loggers that write to a uniquely named file there, stamped with the brand's product name and
 * build.
 */
using Fennetor.IO;
using EvidenceCenter.Ui.Interface;

public sealed class LogPathResolver
{
    private readonly IBrandManager brandManager;

    private const string FENNETOR_LOGS_FOLDER = @"Logs";

    internal LogPathResolver(IBrandManager brandManager)
    {
        this.brandManager = brandManager;
    }

    /// <summary>
    /// Each read calls Directory.EnsureExistence again; if that throws, string.Empty comes back, so
    /// LogsFolder then builds on an empty root.
    /// </summary>
    public string EnsuredTriageFolder => CreateLogsFolder(GetLogsFolder());

    public string LogsFolder => Path.Combine(EnsuredTriageFolder, FENNETOR_LOGS_FOLDER);

    private string GetLogFile(string logName)
    {
        // Reading LogsFolder here ensures the Triage folder exists before the unique name is
        // built.
        string logfile = FileUtils.BuildUniqueFileName(logName, LogsFolder);

        return logfile;
    }

    private static string GetLogsFolder()
    {
        var fennetorFolder = Path.ApplicationFolder;
        var frameworkFolder = Path.Combine(fennetorFolder, "Triage");
        return frameworkFolder;
    }

    private static string CreateLogsFolder(string logFolder)
    {
        // Any exception is logged and treated as handled; string.Empty is then returned as the
        // fallback value.
        return SafeInvoker.GetFiltered<string>(() => Directory.EnsureExistence(logFolder), string.Empty, exception => true, null);
    }

    public TaskLogger CreateLogWriter(string logName)
    {
        string logfile = GetLogFile(logName);

        TaskLogger logWriter = new TaskLogger(logfile, brandManager.ProductFullNameWithBuild);

        return logWriter;
    }
}

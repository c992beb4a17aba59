/*
 * Base for handles that drive pg_ctl.exe from the PostgreSQL bin folder. Subclasses supply the
 * argument string, a readiness test and a stop action; sealed overrides wire these to the base
 * class as CreateProcess, CheckConnection and StopProcess and fix the name and limits for every
 * subclass. StartProcess is shared by the subclasses' Create factories and by CreateProcess: it
 * extends PATH, starts the process with redirected output and adds it to the job.
 */
using System;
using System.Diagnostics;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Db;

namespace EvidenceCenter.Base.Db.PostgreSql;

public abstract class PostgreSqlProcessHandle : ChildProcessHandle
{
    private const string ExecutableName = "pg_ctl.exe";
    private const string EnvironmentPathName = "PATH";
    private const string EngineName = "PostgreSQL engine";

    private readonly IExtractionOptions _config;

    [NonSerialized]
    internal string lastMessage;

    protected PostgreSqlProcessHandle
        (
            IExtractionOptions config,
            Process process,
            ProcessJob windowsJob,
            IBasicLogger logger
        ) : base(process, windowsJob, logger)
    {
        _config = config;
    }

    public IExtractionOptions Config => _config;

    protected sealed override bool ShouldBeAlive => false;

    protected sealed override int InvalidResponsesMaxCount => 60;

    protected abstract bool TryShutdown(IExtractionOptions config);

    protected sealed override bool CheckConnection() => TryShutdown(_config);

    /// <summary>
    /// A process started here gets no output callback, unlike one from a Create factory that passes
    /// a handler.
    /// </summary>
    protected sealed override Process CreateProcess(ProcessJob job) => StartProcess(GetDataDirectory(_config), job, Logger);

    protected abstract string GetDataDirectory(IExtractionOptions config);

    protected sealed override string Name => EngineName;

    /// <summary>
    /// The Process argument is not used; stopping relies on the subclass command built from the
    /// stored options.
    /// </summary>
    protected sealed override void StopProcess(Process process)
    {
        RunStopCommand(_config);
    }

    protected abstract void RunStopCommand(IExtractionOptions config);

    protected static Process StartProcess
        (
            string arguments,
            ProcessJob job,
            IBasicLogger logger,
            DataReceivedEventHandler? dataReceivedHandler = null
        )
    {
        var executableFullName = Path.Combine(Configuration.PostgresBinDataPath, ExecutableName);
        var processStartInfo = new ProcessStartInfo
        {
            WorkingDirectory = "",
            FileName = executableFullName,
            Arguments = arguments
        };

        var envPath = Environment.GetEnvironmentVariable(EnvironmentPathName);
        // Appended after the existing entries with ';' and backslashes, e.g. PATH "C:\A" and
        // folder "D:/App" give "C:\A;D:\App"; a missing PATH yields ";D:\App".
        processStartInfo.EnvironmentVariables[EnvironmentPathName] = envPath + ';' + Path.ApplicationExecutableFolder.Replace('/', '\\');

        ProcessHelper.AdjustConsoleWindowVisibility(processStartInfo);

        var processInstance = ProcessHelper.StartProcessAndRedirectOut(processStartInfo, false, logger, dataReceivedHandler);
        // A null result becomes an exception, so a returned value is never null.
        if (processInstance == null)
        {
            throw new AggregateException("Can't start PostgreSql process");
        }

        AddProcessToJob(processInstance, job, logger, "PostgreSql");

        return processInstance;
    }
}

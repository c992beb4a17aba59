/*
 * Runs the PostgreSQL server through pg_ctl with the start command and treats it as ready once an
 * admin connection can be opened. Stopping launches a second pg_ctl with the stop command in the
 * same job.
 */
using System;
using System.Diagnostics;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Database.PostgreSql;

namespace EvidenceCenter.Base.Db.PostgreSql;

public sealed class PostgreSqlStartDbProcessHandle : PostgreSqlProcessHandle
{
    [NonSerialized]
    internal string lastOutput;

    private PostgreSqlStartDbProcessHandle(IExtractionOptions config, Process process, ProcessJob windowsJob, IBasicLogger logger) : base(config, process, windowsJob, logger)
    {
    }

    protected override bool TryShutdown(IExtractionOptions config)
    {
        try
        {
            // Any exception while connecting yields false rather than propagating.
            PostgreSqlDatabaseInstance.OpenAdminConnection(config).Dispose();
            return true;
        }
        catch
        {
            return false;
        }
    }

    protected override string GetDataDirectory(IExtractionOptions config)
    {
        return PostgresServer.StartCommand(config);
    }

    protected override void RunStopCommand(IExtractionOptions config)
    {
        // Dispose releases the Process object only; it does not wait for the stop command to
        // finish.
        StartProcess(PostgresServer.StopCommand(config), WindowsJob, Logger).Dispose();
    }

    public static PostgreSqlStartDbProcessHandle Create
        (
            IExtractionOptions config,
            ProcessJob windowsJob,
            IBasicLogger logger
        )
    {
        var process = StartProcess(PostgresServer.StartCommand(config), windowsJob, logger);
        return new PostgreSqlStartDbProcessHandle(config, process, windowsJob, logger);
    }
}

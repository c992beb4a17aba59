/*
 * Runs pg_ctl with the initdb command and decides completion from its console output. Create
 * builds the OutputHandler first, starts the process with the handler's callback attached and
 * hands the same handler to the new instance. The callback logs every non-empty line and, on the
 * line reporting the disk sync with ok, disables checkpoint logging for the configured name and
 * sets HasExited. The base class's connection check reads that flag through TryShutdown, so the
 * handle reports ready only after initdb has printed its last step.
 */
using System;
using System.Diagnostics;
using Fennetor.Core.Logging;
using EvidenceCenter.Base.Db;

namespace EvidenceCenter.Base.Db.PostgreSql;

public sealed class PostgreSqlInitDbProcessHandle : PostgreSqlProcessHandle
{
    private class OutputHandler(string filedName, IBasicLogger logger)
    {
        [NonSerialized]
        internal string lastLine;

        public bool HasExited { get; private set; }

        public void OnOutputReceived(object? sender, DataReceivedEventArgs args)
        {
            var data = args.Data;
            if (string.IsNullOrEmpty(data))
            {
                return;
            }

            logger.Trace(data);

            // Once the flag is set, later lines are only logged, so DisableLogCheckpoints runs at
            // most once per handler.
            if (HasExited)
            {
                return;
            }

            // initdb's last step, "syncing data to disk ... ok", ends a successful initialization.
            if (!data.Contains("syncing data to disk"))
            {
                return;
            }

            // For "syncing data to disk ... ok" the flag is set; the same line without ok leaves
            // it false, and later lines are still checked.
            if (data.Contains("ok"))
            {
                PostgresServer.DisableLogCheckpoints(filedName);
                HasExited = true;
            }
        }
    }

    private readonly OutputHandler _dataReceivedHandler;

    [NonSerialized]
    internal string lastError;

    private PostgreSqlInitDbProcessHandle(IExtractionOptions config, Process process, OutputHandler dataReceivedHandler,
        ProcessJob job, IBasicLogger logger) : base(config, process, job, logger)
    {
        _dataReceivedHandler = dataReceivedHandler;
    }

    protected override bool TryShutdown(IExtractionOptions config)
    {
        return _dataReceivedHandler.HasExited;
    }

    protected override string GetDataDirectory(IExtractionOptions config)
    {
        return PostgresServer.InitDbCommand(config);
    }

    /// <summary>
    /// Empty, so stopping through the base class issues no pg_ctl command for this handle.
    /// </summary>
    protected override void RunStopCommand(IExtractionOptions config)
    {
    }

    protected override void OnStartFailed()
    {
        Logger.LogError($"{nameof(PostgreSqlInitDbProcessHandle)}.OnStartFailed has started with alive process");
        if (IsProcessAlive())
        {
            Logger.LogMessage($"{nameof(PostgreSqlInitDbProcessHandle)}.OnStartFailed has started with dead process");
        }
    }

    public static bool IsAvailable(IExtractionOptions config) => PostgresServer.HasConfigFile(config.Name);

    public static PostgreSqlInitDbProcessHandle Create
        (
            IExtractionOptions config,
            ProcessJob job,
            IBasicLogger logger
        )
    {
        var handler = new PostgreSqlInitDbProcessHandle.OutputHandler(config.Name, logger);
        var process = StartProcess(PostgresServer.InitDbCommand(config), job, logger, handler.OnOutputReceived);
        return new PostgreSqlInitDbProcessHandle(config, process, handler, job, logger);
    }
}

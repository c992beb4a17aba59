using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Fennetor.Core.Logging;
using Fennetor.Search.Elasticsearch.Runtime;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;

/// <summary>
/// Holds one process-wide set of profile sessions and forwards profile, key, table, registry-item
/// and query-reply events to each of them in queue order. Each forwarded call goes through
/// SafeInvoker.RunFilteredWithLogger, with AppServices.SecondaryStore cast to IBasicLogger as the
/// logger.
/// </summary>
public class ProfileWorkQueue : IDisposable
{
    /// <summary>
    /// The current instance. It is null before EnqueueKeys(sessions) runs and after Reset, and
    /// while it is null every static entry point returns without doing anything.
    /// </summary>
    private static ProfileWorkQueue s_runtimeTelemetryManager;

    /// <summary>
    /// Dispose swaps this for an empty queue, so any later distribution on the disposed instance
    /// iterates over nothing.
    /// </summary>
    private ConcurrentQueue<IProfileSession> _telemetrySinks;

    private ProfileWorkQueue(IEnumerable<IProfileSession> telemetrySinks)
    {
        // Copies the sequence in its enumeration order, and that order is the order in which
        // sessions receive each event. A null sequence makes the ConcurrentQueue constructor
        // throw.
        _telemetrySinks = new ConcurrentQueue<IProfileSession>(telemetrySinks);
    }

    /// <summary>
    /// Вернет процесс ES сервера первого индексатора.
    /// </summary>
    public static ElasticsearchServerProcess GetElasticsearchProcess()
    {
        // Yields null when there is no instance, when no session is a SearchIndexer2, or when the
        // first one found has a null server.
        return s_runtimeTelemetryManager?._telemetrySinks.OfType<SearchIndexer2>().
                   FirstOrDefault()?.server;
    }

    public static void EnqueueKeys(IEnumerable<IProfileSession> telemetrySinks)
    {
        // The old instance is disposed, together with its sessions, before the new sessions are
        // installed.
        Reset();
        s_runtimeTelemetryManager = new ProfileWorkQueue(telemetrySinks);
    }

    public static void Reset()
    {
        // Disposing hands the old sessions over and disposes each of them, and clearing the field
        // then turns the static entry points into no-ops.
        s_runtimeTelemetryManager?.Dispose();
        s_runtimeTelemetryManager = null;
    }

    public static void ProcessProfile(IProfile profile)
    {
        s_runtimeTelemetryManager?.DistributeProfileUpload(profile);
    }

    public static void ProcessKeyAbstraction(int requestIdentity, int resultCount, KeyAbstractionType requestType)
    {
        s_runtimeTelemetryManager?.QueryReply(requestIdentity, resultCount, requestType);
    }

    /// <summary>
    /// раздает
    /// </summary>
    private void DistributeProfileUpload(IProfile profile)
    {
        // Sessions are visited one after another, and each call is passed to its own
        // SafeInvoker.RunFilteredWithLogger invocation.
        foreach (var telemetryManager in _telemetrySinks)
        {
            SafeInvoker.RunFilteredWithLogger((IBasicLogger)AppServices.SecondaryStore, () =>
            {
                telemetryManager.Apply(profile);
            }, null, null, false);
        }
    }

    private void QueryReply(int requestIdentity, int resultCount, KeyAbstractionType requestType)
    {
        foreach (var telemetryManager in _telemetrySinks)
        {
            SafeInvoker.RunFilteredWithLogger((IBasicLogger)AppServices.SecondaryStore, () =>
            {
                // The query reply's identity, count and type reach each session through SetRange.
                telemetryManager.SetRange(requestIdentity, resultCount, requestType);
            }, null, null, false);
        }
    }

    public static void EnqueueKeys(IEnumerable<IProfileItemKeyAbstraction> indexedProfileItems)
    {
        // A null sequence is ignored. The instance is read again for every key, so after a Reset
        // during the loop the remaining keys go nowhere.
        if (indexedProfileItems == null) return;
        foreach (var indexedProfileItem in indexedProfileItems)
            s_runtimeTelemetryManager?.DistributeKey(indexedProfileItem);
    }

    /// <summary>
    /// раздает
    /// </summary>
    private void DistributeKey(IProfileItemKeyAbstraction indexedProfileItem)
    {
        foreach (var telemetryManager in _telemetrySinks)
        {
            SafeInvoker.RunFilteredWithLogger((IBasicLogger)AppServices.SecondaryStore, () =>
            {
                telemetryManager.AddKey(indexedProfileItem);
            }, null, null, false);
        }
    }

    public static void ProcessDbFile(IDbFile indexedDb, IEnumerable<IArtifactMeta> tables)
    {
        s_runtimeTelemetryManager?.DistributeTablesIndexation(indexedDb, tables);
    }

    /// <summary>
    /// раздает
    /// </summary>
    private void DistributeTablesIndexation(IDbFile indexedDb, IEnumerable<IArtifactMeta> tables)
    {
        foreach (var telemetryManager in _telemetrySinks)
        {
            SafeInvoker.RunFilteredWithLogger((IBasicLogger)AppServices.SecondaryStore, () =>
            {
                telemetryManager.AddItems(indexedDb, tables);
            }, null, null, false);
        }
    }

    /// <summary>
    /// Calls Flush on every session of the current instance.
    /// </summary>
    public static void ExecutePending()
    {
        if (s_runtimeTelemetryManager == null) return;
        foreach (var telemetryManager in s_runtimeTelemetryManager._telemetrySinks)
        {
            SafeInvoker.RunFilteredWithLogger((IBasicLogger)AppServices.SecondaryStore, () =>
            {
                telemetryManager.Flush();
            }, null, null, false);
        }
    }

    /// <summary>
    /// Calls Commit on every session of the current instance.
    /// </summary>
    public static void FlushPending()
    {
        if (s_runtimeTelemetryManager == null) return;
        foreach (var telemetryManager in s_runtimeTelemetryManager._telemetrySinks)
        {
            SafeInvoker.RunFilteredWithLogger((IBasicLogger)AppServices.SecondaryStore, () =>
            {
                telemetryManager.Commit();
            }, null, null, false);
        }
    }

    public static void ProcessItem(IItemBase registryItem)
    {
        s_runtimeTelemetryManager?.DistributeDataIndexed(registryItem);
    }

    private void DistributeDataIndexed(IItemBase registryItem)
    {
        foreach (var telemetryManager in _telemetrySinks)
        {
            SafeInvoker.RunFilteredWithLogger((IBasicLogger)AppServices.SecondaryStore, () =>
            {
                // Each session receives the registry item through Register.
                telemetryManager.Register(registryItem);
            }, null, null, false);
        }
    }

    public void Dispose()
    {
        // Interlocked.Exchange takes the current sessions and leaves an empty queue behind, so a
        // repeated Dispose finds no sessions to dispose a second time.
        ConcurrentQueue<IProfileSession> telemetrySinks =
            Interlocked.Exchange(ref _telemetrySinks, new ConcurrentQueue<IProfileSession>());
        foreach (IProfileSession telemetrySink in telemetrySinks)
            telemetrySink.Dispose();
    }
}

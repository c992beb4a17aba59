/*
 * Counts remote connections in a concurrent dictionary keyed by owner id, account id, connection
 * type and detail flag, then writes them out in one transaction. TrackConnections fills the
 * dictionary from item callbacks, and IsReady reports whether anything is waiting. Persist turns
 * each entry into a metadata row, updating profile, incident and general counts along the way. It
 * then empties the dictionary.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;

/// <summary>
/// Counts remote connections per owner and account and stores the totals.
/// </summary>
public class ConnectionSyncTask : StoreBase
{
    /// <summary>
    /// Struct keys compare by value, so two entries merge only when all four key fields match.
    /// </summary>
    private readonly ConcurrentDictionary<ConnectionKey, int> counts = new ConcurrentDictionary<ConnectionKey, int>();

    public override bool IsReady() => counts.Any();

    public void TrackConnections(IEnumerable<IRemoteConnection> connections, bool includeDetails = false)
    {
        // Shared by both callbacks: the first fills the ids and flag, the second adds the type and
        // counts.
        var key = default(ConnectionKey);
        VisitItemsCounted(connections,
            connection =>
            {
                key = new ConnectionKey
                {
                    ConnectionId = ((IOrderedItem)connection).GetDiskId(),
                    SourceId = ((IOrderedItem)connection).GetProfileId(),
                    IncludeDetails = includeDetails,
                };
            },
            connection =>
            {
                key.ConnectionType = connection.RemoteConnectionSourceType;
                // The struct is passed by value, so reassigning key later leaves stored keys
                // unchanged.
                CountOccurrences(counts, key);
            },
            (total, added, skipped) => { });
    }

    public override void Persist(IDatabaseSession session, IDbTransaction transaction)
    {
        // ToList forces BuildRow to run for every entry, including its side-effect writes, before
        // the bulk insert.
        var records = counts.Select(pair => BuildRow(transaction, pair)).ToList();
        session.ModelHelper.InsertEnumerableInTransaction(transaction, records);
        // This is reached only after the insert succeeds, so a throwing insert leaves the counts
        // in place.
        counts.Clear();
    }

    private static MetadataRecord BuildRow(IDbTransaction transaction, KeyValuePair<ConnectionKey, int> pair)
    {
        var key = pair.Key;
        var owner = key.ConnectionId;
        var account = key.SourceId;
        var count = pair.Value;

        // Profile counts are added only for keys tracked without details.
        if (!key.IncludeDetails)
        {
            ProfileCountRecord.AddRecord(transaction, owner, account, count);
        }

        // Result1 maps to the secondary incident type, and every other type maps to primary.
        IncidentCountRecord.Insert(transaction, owner, account,
            key.ConnectionType == ResultKind.Result1
                ? IncidentInvestigationType.RemoteConnectionSecondary
                : IncidentInvestigationType.RemoteConnectionPrimary,
            count);
        GeneralCountRecord.Remove(transaction, owner, account, KeyAbstractionType.RemoteConnections, count);

        // The connection type is stored as its integer value in text form.
        var record = new MetadataRecord(owner, account, "ConnectionType", TextUtil.ToText((int)key.ConnectionType));
        record.SetCount(count);
        return record;
    }

    private struct ConnectionKey
    {
        public int ConnectionId;
        public int SourceId;
        public ResultKind ConnectionType;
        public bool IncludeDetails;
    }
}

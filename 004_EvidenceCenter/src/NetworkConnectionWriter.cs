/*
 * Collects per-session network connection counts, each with a status type code. Persist writes
 * each one as a profile count, an overview entry and a reduction of the general count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;

internal sealed class NetworkConnectionWriter : StoreBase
{
    public void Write(IEnumerable<INetworkConnection> networkConnections)
    {
        // The per-item callback overwrites typeCode, so each stored tuple carries the code from
        // the last item seen before its count callback, or -1 if no item set it.
        var typeCode = -1;

        VisitItemsCounted(networkConnections,
            nc => typeCode = GetDeletedStatusType(nc.Type),
            (sessionId, caseScanVersion, count) => _items.Add(new Tuple<int, int, int, int>(sessionId, caseScanVersion, count, typeCode)));
    }

    private static int GetDeletedStatusType(ToggleMode type) => type switch
    {
        default(ToggleMode) => 2056,
        ToggleMode.On => 2057,
        _ => -1
    };

    public override bool IsReady() => _items.Any();

    public override void Persist(IDatabaseSession dbSession, IDbTransaction transaction)
    {
        foreach (var tuple in _items)
        {
            ProfileCountRecord.AddRecord(transaction, tuple.Item1, tuple.Item2, tuple.Item3);
            // The overview gets the type code (Item4) and the count (Item3). The same count is
            // then removed from the general NetworkConnection tally.
            OverviewRecord.SaveOverview(transaction, tuple.Item1, tuple.Item2, tuple.Item4, tuple.Item3, -1, 0);
            GeneralCountRecord.Remove(transaction, tuple.Item1, tuple.Item2, KeyAbstractionType.NetworkConnection,
                tuple.Item3);
        }
    }
    
    private readonly IList<Tuple<int, int, int, int>> _items = new List<Tuple<int, int, int, int>>();
}

/*
 * Sums integer values per investigation type under an id and source, then writes each resulting
 * triple as an incident count row. Tally creates a type's accumulator on first use. Persist walks
 * every type and each of its entries inside the caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;

public class IncidentTallyRecorder : StoreBase
{
    private readonly Dictionary<IncidentInvestigationType, TripleKeyAccumulator<int, int, int>> m_investigations = new Dictionary<IncidentInvestigationType, TripleKeyAccumulator<int, int, int>>();

    /// <summary>
    /// Ready as soon as any type has been tallied at least once.
    /// </summary>
    public override bool IsReady() => m_investigations.Any();

    public void Tally(int id, int source, IncidentInvestigationType type, int countOrDimension)
    {
        TripleKeyAccumulator<int, int, int> entries;
        if (!m_investigations.TryGetValue(type, out entries))
        {
            // Addition is passed as this type's combining function.
            entries = new TripleKeyAccumulator<int, int, int>((first, second) => first + second);
            m_investigations.Add(type, entries);
        }

        entries.Add(id, source, countOrDimension);
    }

    public override void Persist(IDatabaseSession session, IDbTransaction transaction)
    {
        foreach (var entry in m_investigations.Keys)
        {
            // The type key is written alongside the three items of each tuple.
            foreach (Tuple<int, int, int> item in m_investigations[entry])
                IncidentCountRecord.Insert(
                    transaction,
                    item.Item1,
                    item.Item2,
                    entry,
                    item.Item3);
        }
    }
}

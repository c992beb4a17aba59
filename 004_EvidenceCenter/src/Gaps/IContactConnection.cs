using System;

namespace EvidenceCenter.Base.Entities
{
    /// <summary>
    /// A communication between contacts (message, call, mail): its profile, its time in UTC, the
    /// ordering ids, and the graph edge (IIndexCounters) it is counted under.
    /// </summary>
    public interface IContactConnection : IProfileItemKeyAbstraction, IOrderedItem
    {
        DateTime TimeUtc { get; }

        int? Duration { get; }

        void SetSource(IIndexCounters source);
    }
}

/*
 * Tallies WMI event subscription items by a pair of ids taken from each item, then writes the
 * totals to the database. Items come in through AddSubscriptionItems, and each adds 1 to its
 * pair's total. Persist then writes three count updates for each pair.
 */
using System;
using System.Collections.Generic;
using System.Data;

using EvidenceCenter.Base;

using IWmiEventSubscriptionItem = EvidenceCenter.Base.IWmiEventSubscriptionItem;

internal sealed class WmiSubscriptionStore : StoreBase
{
	/// <summary>
	/// The combiner adds each increment to the running total. For example, three items sharing ids
	/// (4, 7) leave the entry (4, 7, 3).
	/// </summary>
	readonly TripleKeyAccumulator<int, int, int> counter = new TripleKeyAccumulator<int, int, int>((total, increment) => total + increment);

	public WmiSubscriptionStore()
	{
	}

	public override bool IsReady() => counter.HasEntries();

	public void AddSubscriptionItems(IEnumerable<IWmiEventSubscriptionItem> Items)
	{
		// A null sequence is ignored and adds nothing.
		if (Items == null)
			return;

		EnumerableExtensions.ForEach(Items, Add);
	}

	public override void Persist(IDatabaseSession session, IDbTransaction dbTransaction)
	{
		int caseId;
		int itemId;
		int count;
		// Each tuple holds the two keys and their summed count.
		foreach (Tuple<int, int, int> tuple in counter)
		{
			caseId = tuple.Item1;
			itemId = tuple.Item2;
			count = tuple.Item3;

			IncidentCountRecord.Insert(dbTransaction, caseId, itemId, IncidentInvestigationType.WmiEventSubscription, count);
			ProfileCountRecord.AddRecordWithCount(dbTransaction, caseId, itemId, count);
			// Takes the same count away from the general tally that was just added to the incident
			// and profile tallies.
			GeneralCountRecord.Remove(dbTransaction, caseId, itemId, KeyAbstractionType.WmiEventSubscription, count);
		}
	}

	/// <summary>
	/// The disk id becomes the first key and the profile id the second.
	/// </summary>
	private void Add(IWmiEventSubscriptionItem item) => counter.Add(((IOrderedItem)item).GetDiskId(), ((IOrderedItem)item).GetProfileId(), 1);
}

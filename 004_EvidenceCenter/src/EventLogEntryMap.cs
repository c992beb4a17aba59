/*
 * Tallies event-log entries by cluster, type and id, then turns the tallies into metadata records
 * for the surrounding geolocation store. The nested counter receives entries one at a time through
 * Accept, keeps three concurrent dictionaries, and emits their contents whenever a batch is
 * reported. The store itself only supplies its key abstraction type and turns off overview
 * writing.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;

internal sealed class EventLogEntryMap : GeolocationStore<IEventLogEntry, EventLogEntryMap.EventLogCounter>
{
	public class EventLogCounter : GeolocationSink<IEventLogEntry>
	{
		private readonly ConcurrentDictionary<ImportKind, int> clusterCounts = new ConcurrentDictionary<ImportKind, int>();

		private readonly ConcurrentDictionary<FilterMode, int> typeCounts = new ConcurrentDictionary<FilterMode, int>();

		private readonly ConcurrentDictionary<long, int> idCounts = new ConcurrentDictionary<long, int>();

		/// <summary>
		/// Each nullable property is counted on its own, so an entry with a null cluster still adds
		/// to the type and id tallies when those are set.
		/// </summary>
		public override void Accept(IEventLogEntry entry)
		{
			ImportKind? eventCluster = entry.EventCluster;
			if (eventCluster.HasValue)
			{
				StoreBase.CountOccurrences(clusterCounts, eventCluster.GetValueOrDefault());
			}
			FilterMode? eventType = entry.EventType;
			if (eventType.HasValue)
			{
				StoreBase.CountOccurrences(typeCounts, eventType.GetValueOrDefault());
			}
			long? eventId = entry.EventId;
			if (eventId.HasValue)
			{
				StoreBase.CountOccurrences(idCounts, eventId.GetValueOrDefault());
			}
		}

		/// <summary>
		/// Emits one record per distinct key in each dictionary, named by category, with the key
		/// written as an invariant integer string; for example, two entries with id 4624 give one
		/// "EventId" record with key "4624" and count 2. The dictionaries are not cleared here, so
		/// each call reports totals gathered so far.
		/// </summary>
		public override void OnBatchAdded(ICollection<MetadataRecord> records, int sessionId, int pageNumber)
		{
			EnumerableExtensions.AddRange(records, clusterCounts.Select((KeyValuePair<ImportKind, int> pair) =>
			{
				MetadataRecord record = new MetadataRecord(sessionId, pageNumber, "EventCluster", TextUtil.ToInvariantString((int)pair.Key));
				record.SetCount(pair.Value);
				return record;
			}));
			EnumerableExtensions.AddRange(records, typeCounts.Select((KeyValuePair<FilterMode, int> pair) =>
			{
				MetadataRecord record = new MetadataRecord(sessionId, pageNumber, "EventType", TextUtil.ToInvariantString((int)pair.Key));
				record.SetCount(pair.Value);
				return record;
			}));
			EnumerableExtensions.AddRange(records, idCounts.Select((KeyValuePair<long, int> pair) =>
			{
				MetadataRecord record = new MetadataRecord(sessionId, pageNumber, "EventId", TextUtil.ToInvariantString((int)pair.Key));
				record.SetCount(pair.Value);
				return record;
			}));
		}
	}

	protected override KeyAbstractionType GetKeyAbstractionType()
	{
		return KeyAbstractionType.Plugin;
	}

	/// <summary>
	/// Returning false tells the base store to skip its overview output for event-log entries.
	/// </summary>
	protected override bool ShouldWriteOverview()
	{
		return false;
	}
}

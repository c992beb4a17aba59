/*
 * Collects SMS statistics in memory and later writes them to the database inside a caller-supplied
 * transaction. IndexEntries groups entries by container and passes them to VisitItemsCounted with
 * callbacks. These callbacks count recipients, senders, sent flags and content formats, then turn
 * those counts into metadata records alongside per-artifact counts and path tuples. IndexEntries
 * also replaces the geolocation counts. IsReady reports whether anything was collected, and
 * Persist writes the buffered lists through the record helpers and GeolocationCounter.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Entities;
using EvidenceCenter.Base.Geolocation;

/// <summary>
/// SMS overview collector.
/// </summary>
public sealed class SmsEvidenceWriter: StoreBase
{
	/// <summary>
	/// Each tuple holds disk id, artifact id and message count.
	/// </summary>
	private readonly IList<Tuple<int, int, int>> m_contactsByDirection = new List<Tuple<int, int, int>>();
	private readonly IList<MetadataRecord> m_contactsWithProfileIds = new List<MetadataRecord>();
	/// <summary>
	/// Each tuple holds disk id, key store id, path and parent id, in that order.
	/// </summary>
	private readonly IList<Tuple<int, int, int, int>> m_paths = new List<Tuple<int, int, int, int>>();
	private          IReadOnlyCollection<Tuple<IProfile, ReportSection, int>> m_geodata = new List<Tuple<IProfile, ReportSection, int>>();
	public override bool IsReady()
	{
		{
			// True as soon as any of the four buffers holds data, so an empty call to IndexEntries
			// leaves it false.
			return m_contactsWithProfileIds.Any()
			       || m_contactsByDirection.Any()
			       || m_paths.Any()
			       || m_geodata.Any();
		}
	}

	
	public override void Persist(IDatabaseSession session, IDbTransaction transaction)
	{
		session.ModelHelper.InsertEnumerableInTransaction(transaction, m_contactsWithProfileIds);
		foreach (var entry in m_contactsByDirection)
		{
			// Any existing Sms count for this disk and artifact is removed before the overview and
			// profile count are written.
			GeneralCountRecord.Remove(transaction, entry.Item1, entry.Item2, KeyAbstractionType.Sms, entry.Item3);
			OverviewRecord.StoreOverview(transaction, entry.Item1, entry.Item2, OverviewType.Sms, entry.Item3);
			ProfileCountRecord.AddRecord(transaction, entry.Item1, entry.Item2, entry.Item3);
		}

		foreach (var item in m_paths)
			GeneralCountRecord.Insert(transaction, item.Item3, item.Item1, item.Item2, KeyAbstractionType.SmsPath, item.Item4);
		foreach (var entry in m_geodata)
		{
			var profile = entry.Item1;
			// The profile is cast to IKeyAbstraction to obtain the id keyed with its disk.
			OverviewRecord.StoreOverview(transaction, profile.DiskId, ((IKeyAbstraction)profile).Id, OverviewType.GeoData, entry.Item3);
		}

		GeolocationCounter.WriteGeolocationCounts(session, transaction, m_geodata);
	}

	/// <summary>
	/// Process portion.
	/// </summary>
	/// <param name="entries">Sms entries portion.</param>
	public void IndexEntries(IEnumerable<ISmsEntry> entries)
	{
		if (entries == null)
			return;

		ConcurrentDictionary<string, int> contactsToUin = null;
		ConcurrentDictionary<string, int> contactsFromUin = null;
		ConcurrentDictionary<IsSentType, int> messageSentCounter = null;
		ConcurrentDictionary<ContentFormat, int> messageArtifactTypeCounter = null;
		// Materialized once because the entries are read twice: for grouping and for geodata.
		var items = entries.ToList();
		VisitItemsCounted<ISmsEntry>(
			items.GroupBy(item => ((CallRecord)item).ContainerId),
			entry =>
			{
				// The counters are captured locals that this callback replaces. The final callback
				// therefore reads only counts gathered since the last replacement. Keys ignore
				// case, so "Ab1" and "ab1" share one count.
				contactsToUin = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
				contactsFromUin = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
				messageSentCounter = new ConcurrentDictionary<IsSentType, int>();
				messageArtifactTypeCounter = new ConcurrentDictionary<ContentFormat, int>();
			},
			entry => { },
			entry =>
			{
				var conversation = (IContactConnectionWithDirection)entry;
				// Null or empty ids are skipped, but every entry still adds to the sent and format
				// counters.
				if(!string.IsNullOrEmpty(conversation.ToUin))
					CountOccurrences(contactsToUin, conversation.ToUin);
				if(!string.IsNullOrEmpty(conversation.FromUin))
					CountOccurrences(contactsFromUin, conversation.FromUin);

				CountOccurrences(messageSentCounter, conversation.IsSent);
				CountOccurrences(messageArtifactTypeCounter, entry.ArtifactType);
			},
			(path, entry, diskId, keyStoreId, parentId) => m_paths.Add(new Tuple<int, int, int, int>(diskId, keyStoreId, path, parentId)),
			(diskId, artifactId, count) =>
			{
				m_contactsByDirection.Add(new Tuple<int, int, int>(diskId, artifactId, count));
				// Each counter key becomes one record naming its field, the key text and its
				// count; for example, two messages to one recipient yield a ToUin record with
				// count 2.
				m_contactsWithProfileIds.AddRange(contactsToUin.Select(entry =>
				{
					var record = new MetadataRecord(diskId, artifactId, "ToUin", entry.Key);
					record.SetCount(entry.Value);
					record.ArtifactTypeId = 6;
					return record;
				}));
				m_contactsWithProfileIds.AddRange(contactsFromUin.Select(entry =>
				{
					var record = new MetadataRecord(diskId, artifactId, "FromUin", entry.Key);
					record.SetCount(entry.Value);
					record.ArtifactTypeId = 6;
					return record;
				}));
				m_contactsWithProfileIds.AddRange(messageSentCounter.Select(entry =>
				{
					// The enum is stored as its integer value in invariant text.
					var record = new MetadataRecord(diskId, artifactId, "IsSent", TextUtil.ToInvariantString((int)entry.Key));
					record.SetCount(entry.Value);
					record.ArtifactTypeId = 6;
					return record;
				}));
				m_contactsWithProfileIds.AddRange(messageArtifactTypeCounter.Select(entry =>
				{
					// The format is stored as its byte value in invariant text.
					var record = new MetadataRecord(diskId, artifactId, "ArtifactTypeId", TextUtil.ToInvariantString((byte)entry.Key));
					record.SetCount(entry.Value);
					record.ArtifactTypeId = 6;
					return record;
				}));
			});
		// Replaces rather than appends, so geodata from an earlier call is dropped. Only entries
		// with a stored point (GeolocationDataId above zero) are counted.
		m_geodata = GeolocationCounter.GroupGeolocationCounts(items.Where(et=>et.GeolocationDataId>0).Select(et=>et.GeolocationData));
	}
}

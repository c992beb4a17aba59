/*
 * Collects counts from execution-evidence items and persists them as metadata records plus
 * separate incident-count rows. LoadEvidence walks the items through three callbacks: one replaces
 * the per-group dictionaries, one tallies each item, and one turns the tallies into records for a
 * session and subject. Persist then writes everything gathered, so LoadEvidence must run first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;

public class IncidentInvestigationCollector : StoreBase
{
	private readonly ICollection<Tuple<int, int, IncidentInvestigationType, int>> incidentCounts = new List<Tuple<int, int, IncidentInvestigationType, int>>();

	private readonly ICollection<MetadataRecord> metadataRecords = new List<MetadataRecord>();

	/// <summary>
	/// Ready when either collection has content; a load that produced nothing reports not ready.
	/// </summary>
	public override bool IsReady()
	{
		if (!incidentCounts.Any() && !metadataRecords.Any())
		{
			return false;
		}
		return true;
	}

	public void LoadEvidence(IEnumerable<IEvidenceOfExecutionItem> items)
	{
		ConcurrentDictionary<ItemType, int> clusterCounts = null;
		ConcurrentDictionary<IncidentInvestigationType, int> typeCounts = null;
		int osComponentTotal = 0;
		int unknownComponentCount = 0;
		// The first callback replaces both dictionaries with fresh ones each time it runs, but the
		// two integer totals are not reset there.
		StoreBase.VisitItemsIndexed(items, delegate(IEvidenceOfExecutionItem item)
		{
			clusterCounts = new ConcurrentDictionary<ItemType, int>();
			typeCounts = new ConcurrentDictionary<IncidentInvestigationType, int>();
		}, delegate(IEvidenceOfExecutionItem item)
		{
			StoreBase.CountOccurrences(clusterCounts, item.DataSourceType);
			StoreBase.CountOccurrences(typeCounts, item.SubType);
			// Only Type4 items feed the OS-component totals: three Type4 items with OSComponent
			// true, null and false give one counted as OS component and two counted as unknown.
			if (item.DataSourceType == ItemType.Type4)
			{
				bool? oSComponent = item.OSComponent;
				if (oSComponent.HasValue && oSComponent.Value)
				{
					osComponentTotal++;
				}
				else
				{
					unknownComponentCount++;
				}
			}
		}, delegate(int sessionId, int subjectId)
		{
			// Each total yields an "OSComponent" record only when positive, labelled Secondary for
			// OS components and Primary for the rest.
			if (osComponentTotal > 0)
			{
				MetadataRecord osRecord = new MetadataRecord(sessionId, subjectId, "OSComponent", ArtifactLabels.Secondary);
				osRecord.SetCount(osComponentTotal);
				metadataRecords.Add(osRecord);
			}
			if (unknownComponentCount > 0)
			{
				MetadataRecord otherRecord = new MetadataRecord(sessionId, subjectId, "OSComponent", ArtifactLabels.Primary);
				otherRecord.SetCount(unknownComponentCount);
				metadataRecords.Add(otherRecord);
			}
			EnumerableExtensions.AddRange(metadataRecords, clusterCounts.Select((KeyValuePair<ItemType, int> pair) =>
			{
				MetadataRecord record = new MetadataRecord(sessionId, subjectId, "DataSourceType", TextUtil.ToInvariantString((int)pair.Key));
				record.SetCount(pair.Value);
				return record;
			}));
			// Subtype counts go to tuples of session, subject, subtype and count rather than
			// metadata records, and are written row by row in Persist.
			foreach (KeyValuePair<IncidentInvestigationType, int> item in typeCounts)
			{
				incidentCounts.Add(new Tuple<int, int, IncidentInvestigationType, int>(sessionId, subjectId, item.Key, item.Value));
			}
		});
	}

	public override void Persist(IDatabaseSession session, IDbTransaction transaction)
	{
		// Metadata records are inserted in bulk first, then each incident tuple is inserted
		// individually within the same transaction.
		session.ModelHelper.InsertEnumerableInTransaction(transaction, metadataRecords);
		foreach (Tuple<int, int, IncidentInvestigationType, int> item in incidentCounts)
		{
			IncidentCountRecord.Insert(transaction, item.Item1, item.Item2, item.Item3, item.Item4);
		}
	}
}

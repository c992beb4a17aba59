/*
 * Counts geofences that hold geolocation data and reports that count as a single origin-type
 * metadata record. The counter adds to one integer per qualifying fence, and the store writes the
 * resulting records through the shared origin-type writer instead of the default path.
 */
using System.Collections.Generic;
using System.Data;
using EvidenceCenter.Base;

internal sealed class GeoFenceEntryMap : GeolocationStore<IGeoFence, GeoFenceEntryMap.GeoFenceCounter>
{
	public class GeoFenceCounter : GeolocationSink<IGeoFence>
	{
		private int fenceCount;

		public override void Accept(IGeoFence fence)
		{
			// Only fences where CountGeolocationData() is positive are counted; the cast throws if the fence is not
			// a GeoFenceRecord.
			if (((GeoFenceRecord)fence).CountGeolocationData() > 0)
			{
				fenceCount++;
			}
		}

		public override void OnBatchAdded(ICollection<MetadataRecord> records, int sessionId, int pageNumber)
		{
			// No record is added while the count is zero, so batches without qualifying fences
			// leave the collection unchanged.
			if (fenceCount > 0)
			{
				records.Add(GeolocationCounter.CreateOriginTypeRecord(sessionId, pageNumber, originLabel, fenceCount));
			}
		}
	}

	private static readonly string originLabel;

	protected override KeyAbstractionType GetKeyAbstractionType()
	{
		return KeyAbstractionType.ObjectPropertyFlagsEnum;
	}

	protected override void WriteOriginTypes(IDbTransaction transaction, ICollection<MetadataRecord> records)
	{
		GeolocationCounter.WriteOriginTypeRecords(transaction, records);
	}

	/// <summary>
	/// Builds the origin label once, as the invariant string form of 16.
	/// </summary>
	static GeoFenceEntryMap()
	{
		originLabel = TextUtil.ToInvariantString(16);
	}
}

/*
 * Counts the geolocation references in taxi rides and reports the tally as one origin-type
 * metadata record under the TaxiRide key type. The store supplies that key type and writes
 * origin-type records through GeolocationCounter. The nested walker is fed entries through Accept
 * and is then asked by OnBatchAdded to append its tally.
 */
using System.Collections.Generic;
using System.Data;
using EvidenceCenter.Base;

sealed class TaxiRideGeolocationSource : GeolocationStore<ITaxiRideEntry, TaxiRideGeolocationSource.GeolocationWalker>
{
    private static readonly string originTypeName = TextUtil.ToInvariantString(11);

    protected override KeyAbstractionType GetKeyAbstractionType()
    {
        return KeyAbstractionType.TaxiRide;
    }
    protected override void WriteOriginTypes(IDbTransaction transaction, ICollection<MetadataRecord> records)
    {
        GeolocationCounter.WriteOriginTypeRecords(transaction, records);
    }

    public TaxiRideGeolocationSource()
    {
    }

    public class GeolocationWalker : GeolocationSink<ITaxiRideEntry>
    {
        private int count;

        public override void Accept(ITaxiRideEntry entry)
        {
            // Each ride adds one for every positive id, so a pickup of 7 with a destination of 0
            // adds 1, and two positive ids add 2.
            if (entry.DestinationGeolocationDataId > 0)
            {
                count++;
            }
            if (entry.PickupGeolocationDataId > 0)
            {
                count++;
            }
        }

        public override void OnBatchAdded(ICollection<MetadataRecord> records, int diskId, int profileId)
        {
            if (count > 0)
            {
                records.Add(GeolocationCounter.CreateOriginTypeRecord(diskId, profileId, originTypeName, count));
            }
        }

        public GeolocationWalker()
        {
        }
    }
}

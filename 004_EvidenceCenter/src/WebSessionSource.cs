/*
 * Counts the web sessions that reference a place and reports the tally as one origin-type metadata
 * record under the Session key type. Origin-type records are written through GeolocationCounter.
 */
using System.Collections.Generic;
using System.Data;
using EvidenceCenter.Base;

internal sealed class WebSessionSource : GeolocationStore<IWebSession, WebSessionSource.WebSessionWalker>
{
    private static readonly string originTypeName = TextUtil.ToInvariantString(15);

    protected override KeyAbstractionType GetKeyAbstractionType()
    {
        return KeyAbstractionType.Session;
    }
    protected override void WriteOriginTypes(IDbTransaction transaction, ICollection<MetadataRecord> records)
    {
        GeolocationCounter.WriteOriginTypeRecords(transaction, records);
    }

    public WebSessionSource()
    {
    }

    public class WebSessionWalker : GeolocationSink<IWebSession>
    {
        private int count;

        public override void Accept(IWebSession session)
        {
            // Only a positive PlaceId is counted, so a zero or negative id is skipped.
            if (session.PlaceId > 0)
            {
                count++;
            }
        }

        public override void OnBatchAdded(ICollection<MetadataRecord> records, int diskId, int profileId)
        {
            // With no counted sessions no record is added, so a batch that has none leaves the
            // records unchanged.
            if (count > 0)
            {
                records.Add(GeolocationCounter.CreateOriginTypeRecord(diskId, profileId, originTypeName, count));
            }
        }

        public WebSessionWalker()
        {
        }
    }
}

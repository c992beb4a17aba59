/*
 * Handles notifications as a geolocation store under the notifications key type, with incident
 * writing switched on. The nested counter tallies each accepted entry by its notification type.
 * For each batch it adds one metadata count record per type seen.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;

sealed class NotificationArtifactSource : GeolocationStore<INotificationArtifactBase, NotificationArtifactSource.NotificationTypeCounter>
{
    protected override KeyAbstractionType GetKeyAbstractionType()
    {
        return KeyAbstractionType.Notifications;
    }

    protected override bool ShouldWriteIncidents()
    {
        return true;
    }

    public class NotificationTypeCounter : GeolocationSink<INotificationArtifactBase>
    {
        /// <summary>
        /// Maps each notification type to the number of entries seen with it.
        /// </summary>
        private readonly ConcurrentDictionary<ConnectionState2, int> m_matchings = new ConcurrentDictionary<ConnectionState2, int>();

        public override void Accept(INotificationArtifactBase entry)
        {
            StoreBase.CountOccurrences(m_matchings, entry.NotificationType);
        }

        public override void OnBatchAdded(ICollection<MetadataRecord> records, int caseId, int source)
        {
            EnumerableExtensions.AddRange(records, m_matchings.Select(pair =>
            {
                // The type is cast to its integer value and written as an invariant string; a type
                // of value 3 seen 5 times gives record "NotificationType" "3" with count 5.
                var record = new MetadataRecord(caseId, source, "NotificationType", TextUtil.ToInvariantString((int)pair.Key));
                ((AggregateCountRecord<MetadataRecord>)record).SetCount(pair.Value);
                return record;
            }));
        }
    }
}

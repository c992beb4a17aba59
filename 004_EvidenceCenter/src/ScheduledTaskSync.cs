/*
 * Scheduled-task store that turns off overview and totals output and plugs in a sink tracking
 * whitelisted tasks. The sink tallies whitelisted items as they arrive and adds an IsWhitelisted
 * metadata record when a batch is written.
 */
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Scheduled tasks
/// </summary>
internal sealed class ScheduledTaskSync : GeolocationStore<IScheduledTaskItem, ScheduledTaskSync.WhitelistTracker>
{
    protected override KeyAbstractionType GetKeyAbstractionType() => KeyAbstractionType.ScheduledTasks;

    protected override bool ShouldWriteOverview() => false;

    protected override bool ShouldWriteTotals() => false;

    public class WhitelistTracker : GeolocationSink<IScheduledTaskItem>
    {
        /// <summary>
        /// Running tally of accepted items whose IsWhitelisted flag is set.
        /// </summary>
        private int whitelistedCount;

        public override void Accept(IScheduledTaskItem item)
        {
            if (item.IsWhitelisted)
            {
                whitelistedCount++;
            }
        }

        public override void OnBatchAdded(ICollection<MetadataRecord> records, int owner, int account)
        {
            // No record is added when no whitelisted task has been seen, so an empty tally writes
            // nothing.
            if (whitelistedCount > 0)
            {
                var record = new MetadataRecord(owner, account, "IsWhitelisted", ArtifactLabels.Detail) { ArtifactTypeId = 1 };
                record.SetCount(whitelistedCount);
                records.Add(record);
            }
        }
    }
}

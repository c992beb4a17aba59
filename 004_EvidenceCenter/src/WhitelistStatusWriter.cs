/*
 * Counts whitelisted service items through a visitor and adds one IsWhitelisted metadata record
 * per batch under the whitelisted-state key type.
 */
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class WhitelistStatusWriter : GeolocationStore<IModifyExistingServiceItem, WhitelistStatusWriter.WhitelistVisitor>
{
    protected override KeyAbstractionType GetKeyAbstractionType() => KeyAbstractionType.WhitelistedState;

    protected override bool ShouldWriteDetails() => true;

    public class WhitelistVisitor : GeolocationSink<IModifyExistingServiceItem>
    {
        private int _whitelisted;

        /// <summary>
        /// Only items that report IsWhitelisted raise the count; all others are ignored.
        /// </summary>
        public override void Accept(IModifyExistingServiceItem item)
        {
            if (item.IsWhitelisted)
                _whitelisted++;
        }

        /// <summary>
        /// Writes nothing when no item was whitelisted. Otherwise the record carries the running
        /// count from Accept and artifact type id 2.
        /// </summary>
        public override void OnBatchAdded(ICollection<MetadataRecord> destination, int sessionId, int caseScanVersion)
        {
            if (_whitelisted <= 0)
                return;

            var record = new MetadataRecord(sessionId, caseScanVersion, "IsWhitelisted", ArtifactLabels.Detail)
            {
                ArtifactTypeId = 2
            };
            record.SetCount(_whitelisted);
            destination.Add(record);
        }
    }
}

using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.DataModel
{
    /// <summary>
    /// Conversation - represents a communication between  2 contacts at a specific point of time
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public sealed partial class Conversation :
        TextBasedCommunicationExchangeWithAttachsBase<Conversation>,
        IConversation,
        ITextContactConnectionWithDirection
    {
        /// <summary>
        /// Equality is left to ConversationComparer, so both IConversation equality paths give the
        /// same result.
        /// </summary>
        public bool Equals(IConversation other)
        {
            return ConversationComparer.AreEqual(this, other);
        }

        // One conversation carries at most one point: counted 1 when it is set, and it is both the
        // best point and the one stored.
        int GeoFenceRecord.CountGeolocationData() => GeolocationData == null ? 0 : 1;

        EvidenceCenter.Base.Geolocation.IGeolocationData GeoFenceRecord.BestGeolocationData() => GeolocationData;

        EvidenceCenter.Base.Geolocation.IGeolocationData GeoFenceRecord.ToDatabaseStorableObject() => GeolocationData;
    }
}

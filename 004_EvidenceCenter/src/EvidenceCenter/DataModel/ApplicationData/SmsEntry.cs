using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Entities;
using EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.DataModel.ApplicationData
{
    public sealed class SmsEntry : TextBasedCommunicationExchangeWithAttachsBase<SmsEntry>, ISmsEntry, IOrderedItem, GeoFenceRecord
    {
        /// <summary>
        /// Excluded from serialization, so the cached value is not carried with a serialized copy.
        /// </summary>
        [NonSerialized]
        internal string sourceContactCache;

        [Obsolete("Used only by ORM")]
        public SmsEntry() { }

        /// <summary>
        /// The last parameter defaults to ContentFormat.Code6 and is passed to the base
        /// constructor.
        /// </summary>
        public SmsEntry(ProfileWithOwner A_0, IContact A_1, string A_2, DateTime A_3, IsSentType A_4, ContentFormat A_5 = ContentFormat.Code6) : base(A_0, A_5)
        {
            NotPersistentContact = A_1;
            Text = A_2;
            TimeUtc = A_3;
            this.IsSent = A_4;
            // Sender and recipient are derived from the direction flag: a sent message goes from
            // the profile owner to the contact's display name, anything else goes from the contact
            // to the owner. Assign NotPersistentContact first, since this reads it back through
            // base.
            this.FromUin = ((A_4 == IsSentType.Outgoing) ? A_0.OwnerUin : base.NotPersistentContact.DisplayName);
            this.ToUin = ((A_4 == IsSentType.Outgoing) ? base.NotPersistentContact.DisplayName : A_0.OwnerUin);
        }

        /// <summary>
        /// The getter always returns null and the setter ignores its value.
        /// </summary>
        public override int? Duration
        {
            get
            {
                return default(int?);
            }
            set
            {
            }
        }

        public override KeyAbstractionType KeyAbstractionType
        {
            get
            {
                return KeyAbstractionType.X3;
            }
        }

        protected override string AttachmentParentIdField
        {
            get
            {
                return "SmsEntryId";
            }
        }

        /// <summary>
        /// Links an attachment file to this message by writing the message id into the file's
        /// SmsEntryId, matching AttachmentParentIdField.
        /// </summary>
        protected override void ApplyAttachment(DbFile A_0, int A_1)
        {
            A_0.SmsEntryId = A_1;
        }

        int IOrderedItem.GetProfileId()
        {
            return this.GetProfileId();
        }

        void IOrderedItem.SetProfileId(int A_0)
        {
            this.SetProfileId(A_0);
        }

        int IOrderedItem.GetDiskId()
        {
            return this.GetDiskId();
        }

        void IOrderedItem.SetDiskId(int A_0)
        {
            this.SetDiskId(A_0);
        }

        // One message carries at most one point: counted 1 when it is set, and it is both the best
        // point and the one stored.
        int GeoFenceRecord.CountGeolocationData() => GeolocationData == null ? 0 : 1;

        EvidenceCenter.Base.Geolocation.IGeolocationData GeoFenceRecord.BestGeolocationData() => GeolocationData;

        EvidenceCenter.Base.Geolocation.IGeolocationData GeoFenceRecord.ToDatabaseStorableObject() => GeolocationData;

        protected override IEnumerable<ContentFormat> ModelSpecificTypes
        {
            get
            {
                return MessageFormatter.GetSmsKinds();
            }
        }
    }
}

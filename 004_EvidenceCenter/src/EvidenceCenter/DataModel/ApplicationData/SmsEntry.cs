/*
 * Models one SMS message as a text exchange with attachments that can also act as an ordered item
 * and as a geofence record. The constructor sets the sender and receiver from the message
 * direction. The explicit interface members forward to the entity's own profile, disk and
 * geolocation data.
 */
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
        /// Marked non-serialized, so its value is not carried through serialization.
        /// </summary>
        [NonSerialized]
        internal string sourceContactCache;

        [Obsolete("Used only by ORM")]
        public SmsEntry() { }

        public SmsEntry(ProfileWithOwner profile, IContact contact, string text, DateTime timeUtc, IsSentType isSent, ContentFormat contentFormat = ContentFormat.Code6) : base(profile, contentFormat)
        {
            NotPersistentContact = contact;
            Text = text;
            TimeUtc = timeUtc;
            this.IsSent = isSent;
            // For Outgoing, the profile owner is the sender and the contact's display name is the
            // receiver; any other IsSentType, incoming included, swaps the two. For example, with
            // owner O and contact Ann, Outgoing gives From O, To Ann.
            this.FromUin = ((isSent == IsSentType.Outgoing) ? profile.OwnerUin : base.NotPersistentContact.DisplayName);
            this.ToUin = ((isSent == IsSentType.Outgoing) ? base.NotPersistentContact.DisplayName : profile.OwnerUin);
        }

        /// <summary>
        /// An SMS has no duration: reads always return null and writes are ignored.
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
        /// Writes the index into SmsEntryId, the column named by AttachmentParentIdField, which
        /// links the file to this message.
        /// </summary>
        protected override void ApplyAttachment(DbFile file, int index)
        {
            file.SmsEntryId = index;
        }

        /// <summary>
        /// These explicit members call the entity's other accessible methods of the same name,
        /// because an explicit implementation cannot be reached through this.
        /// </summary>
        int IOrderedItem.GetProfileId()
        {
            return this.GetProfileId();
        }

        void IOrderedItem.SetProfileId(int id)
        {
            this.SetProfileId(id);
        }

        int IOrderedItem.GetDiskId()
        {
            return this.GetDiskId();
        }

        void IOrderedItem.SetDiskId(int id)
        {
            this.SetDiskId(id);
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

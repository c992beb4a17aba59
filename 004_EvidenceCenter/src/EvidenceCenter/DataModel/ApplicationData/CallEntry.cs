/*
 * Models one call as a stored artifact tied to a profile and a contact. The constructor sets the
 * call's contact, duration, UTC time and direction. It puts the contact's display name into
 * exactly one of FromUin or ToUin. Storage extends the base's column list with a "Time" column
 * that holds LocalTime, and reading fills LocalTime back from that column before the base reads
 * the rest. The IOrderedItem members forward profile and disk ids to the instance's own accessors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.DataModel.ApplicationData
{
    /// <summary>
    /// Represents a call entry
    /// </summary>
    public sealed class CallEntry : CommunicationsExchangeBase<CallEntry>, ICallEntry, IOrderedItem, CallRecord
    {
        private DateTime localTime;
        public DateTime LocalTime
        {
            get { return localTime; }
            set { localTime = value; }
        }

        /// <summary>
        /// Used only by ORM
        /// </summary>
        [Obsolete("Used only by ORM")]
        public CallEntry()
        {
        }

        /// <summary>
        /// A null contact throws a NullReferenceException at contact.DisplayName. The contact is
        /// kept only in NotPersistentContact, and only its display name reaches the stored sender
        /// or receiver fields.
        /// </summary>
        public CallEntry( ApplicationProfile profile, IContact contact, int? duration, DateTime timeUtc, IsSentType isSentType )
            : base( profile, ContentFormat.CallEntry )
        {
            NotPersistentContact = contact;
            Duration = duration;
            TimeUtc = timeUtc;
            // GetValueOrDefault turns an empty result into default(DateTime), so LocalTime is
            // never left unset here.
            LocalTime = DateParser.FromNullableSecondsUtc( null ).GetValueOrDefault();
            IsSent = isSentType;
            // The direction decides which side is named: one of FromUin or ToUin gets the display
            // name, and the other gets string.Empty.
            FromUin = isSentType == IsSentType.Incoming ? string.Empty : contact.DisplayName;
            ToUin = isSentType == IsSentType.Incoming ? contact.DisplayName : string.Empty;
        }

        /// <inheritdoc />
        public override KeyAbstractionType KeyAbstractionType
        {
            get { return KeyAbstractionType.ContactConnection; }
        }

        /// <inheritdoc />
        protected override IEnumerable<ContentFormat> ModelSpecificTypes
        {
            get { return MessageFormatter.GetCallKinds(); }
        }

        /// <inheritdoc />
        protected override IEnumerable<string> GetSpecificFieldsToStore( DbEngine dbEngine )
        {
            // Names and values are matched by position, so "Time" and LocalTime must be appended
            // at the same point in both lists.
            return base.GetSpecificFieldsToStore( dbEngine ).Append( "Time" );
        }

        /// <inheritdoc />
        protected override IEnumerable<object> GetSpecificValuesToStore( DbEngine dbEngine )
        {
            return base.GetSpecificValuesToStore( dbEngine ).Append( LocalTime );
        }

        /// <inheritdoc />
        protected override CallEntry InitializeSpecificByReader( DbEngine dbEngine, IDataReader reader, object additionalArg )
        {
            // The column is read by name, so the read order here does not have to match the store
            // order.
            LocalTime = DataReaderExtensions2.GetDateTime( reader, "Time" );

            return base.InitializeSpecificByReader( dbEngine, reader, additionalArg );
        }

        /// <inheritdoc/>
        int IOrderedItem.GetProfileId()
        {
            return this.GetProfileId();
        }

        /// <inheritdoc/>
        void IOrderedItem.SetProfileId(int value)
        {
            this.SetProfileId(value);
        }

        /// <inheritdoc/>
        int IOrderedItem.GetDiskId()
        {
            return this.GetDiskId();
        }

        /// <inheritdoc/>
        void IOrderedItem.SetDiskId(int value)
        {
            this.SetDiskId(value);
        }
    }
}

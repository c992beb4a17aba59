/*
 * Holds the messenger-specific state of one message: sender and recipient nicks, four IP strings,
 * local time, read status, origin type and messenger type. The public constructors all chain into
 * one private constructor, which fills sender and recipient from the contact, the profile owner
 * and an optional thread. Persistence works in matching pairs: the field and value lists append
 * columns in the same order, and InitializeSpecificByReader reads those columns back before
 * handing off to the base. Contact and ConversationThread are looked up by id through ModelHelper
 * on first access and then cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core.DataModel;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Interfaces;
using System.Data;

namespace EvidenceCenter.DataModel
{
    public sealed partial class Conversation
    {
        /// <summary>
        /// The same constant names the column when storing and when reading, which keeps the two in
        /// step.
        /// </summary>
        public const string MessengerTypeName = "MessengerType";
        /// <summary>
        /// Total length of a GetSummary result, including the three-character ellipsis, so at most
        /// 97 characters of text are kept.
        /// </summary>
        private const int ConversationWrapTextNumChars = 100;

        #region ModelHelper

        /// <summary>
        /// Resolved through AppServices on every access, not cached here.
        /// </summary>
        static SqlRepository ModelHelper { get { return AppServices.GetPrimaryFilter().ModelHelper; } }

        #endregion

        #region Fields

        /// <summary>
        /// Cache behind the ConversationThread getter, empty until the first read.
        /// </summary>
        private IM.ConversationThread _conversationThread;
        private string _fromNick;
        private string _toNick;
        private string _internalFromIp;
        private string _externalFromIp;
        private string _internalToIp;
        private string _externalToIp;
        private DateTime _localTime;
        private ParseMode _readStatus;
        private ArtifactFileMode _originType;

        #region Not persistent

        [NonSerialized]
        internal string transientNote;
        /// <summary>
        /// This value is also written to and read from the column named by MessengerTypeName.
        /// </summary>
        private MessengerType _messengerType;

        #endregion Not persistent

        #endregion

        #region NonPersistent

        public IM.ConversationThread ConversationThread
        {
            get
            {
                // If FindById finds nothing, the field stays null and the lookup runs again on the
                // next access.
                return _conversationThread ??
                       (_conversationThread = ModelHelper.FindById<IM.ConversationThread>(ConversationThreadId, null));
            }
        }
        public string FromNick
        {
            get { return _fromNick; }
            set { _fromNick = value; }
        }

        public string ToNick
        {
            get { return _toNick; }
            set { _toNick = value; }
        }

        public string InternalFromIp
        {
            get
            {
                return _internalFromIp;
            }

            set
            {
                _internalFromIp = value;
            }
        }

        public string ExternalFromIp
        {
            get
            {
                return _externalFromIp;
            }

            set
            {
                _externalFromIp = value;
            }
        }

        public string InternalToIp
        {
            get
            {
                return _internalToIp;
            }

            set
            {
                _internalToIp = value;
            }
        }

        public string ExternalToIp
        {
            get
            {
                return _externalToIp;
            }

            set
            {
                _externalToIp = value;
            }
        }

        /// <summary>
        /// Paired with the base TimeUtc, and SetTimes gives the real value to only one of the two.
        /// </summary>
        public DateTime LocalTime
        {
            get
            {
                return _localTime;
            }

            set
            {
                _localTime = value;
            }
        }

        public ParseMode ReadStatus
        {
            get
            {
                return _readStatus;
            }

            set
            {
                _readStatus = value;
            }
        }
        public ArtifactFileMode OriginType
        {
            get
            {
                return _originType;
            }

            set
            {
                _originType = value;
            }
        }

        public MessengerType MessengerType
        {
            get { return _messengerType; }
            // Only the constructor and InitializeSpecificByReader assign this.
            private set { _messengerType = value; }
        }

        public string Participants
        {
            get
            {
                // Ids of zero or below count as unset, and a contact wins over a thread. For
                // example, ContactId 0 with ConversationThreadId 5 gives the thread's name, and
                // both at 0 give an empty string.
                if (ContactId > 0)
                {
                    return Contact.DisplayName;
                }
                if (ConversationThreadId > 0)
                {
                    return ConversationThread.DisplayName;
                }
                return string.Empty;
            }
        }

        public IContact Contact
        {
            get
            {
                // Constructors prefill NotPersistentContact, so only conversations loaded from the
                // database pay for the lookup by ContactId.
                return NotPersistentContact ?? (NotPersistentContact = ModelHelper.FindById<Contact>(ContactId, null));
            }
        }

        public override KeyAbstractionType KeyAbstractionType
        {
            get { return KeyAbstractionType.Conversations; }
        }

        #endregion

        #region AttachableBase Members

        protected override string AttachmentParentIdField
        {
            // Must name the same column that ApplyAttachment fills on the child file.
            get { return "ConversationId"; }
        }

        protected override ArtifactFileMode AttachFileMode
        {
            get
            {
                // Attachments of a conversation are filed under the Message mode.
                return ArtifactFileMode.Message;
            }
        }

        protected override IEnumerable<ContentFormat> ModelSpecificTypes
        {
            get
            {
                // Chat kinds come first, followed by file-transfer kinds.
                return MessageFormatter.GetChatKinds().Concat(MessageFormatter.GetFileTransferKinds());
            }
        }

        #endregion

        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            // Must match GetSpecificValuesToStore item for item, since columns and values are
            // paired by position. "Time" holds LocalTime and "OriginTypeId" holds OriginType.
            return base.GetSpecificFieldsToStore(dbEngine).Concat(new[]
            {
                "Time",
                "InternalFromIp",
                "ExternalFromIp",
                "InternalToIp",
                "ExternalToIp",
                "ReadStatus",
                MessengerTypeName,
                "FromNick",
                "ToNick",
                "OriginTypeId",
            });
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            // Enum values go in as enums here, and InitializeSpecificByReader casts the stored
            // integers back.
            return base.GetSpecificValuesToStore(dbEngine).Concat(new object[]
            {
                LocalTime,
                InternalFromIp,
                ExternalFromIp,
                InternalToIp,
                ExternalToIp,
                ReadStatus,
                MessengerType,
                FromNick,
                ToNick,
                OriginType,
            });
        }

        #region Constructors
/// <summary>
        /// Constructor for ORM
        /// </summary>
        [Obsolete("Used only by ORM")]
        public Conversation()
        { }

        /// <summary>
        /// The ApplicationProfile overloads reach the private constructor with linkToSubModules
        /// false, so the new conversation is not added to the contact or the thread. Both overloads
        /// without an owner override pass ContentFormat.Code0.
        /// </summary>
        public Conversation(ApplicationProfile profile, MessengerType messengerType, Contact contact, string message, DateTime time, bool isUtcTime, bool isIncome, ArtifactFileMode originType = (ArtifactFileMode)1, IM.ConversationThread thread = null)
            : this(profile, messengerType, contact, message, time, isUtcTime, isIncome, ContentFormat.Code0, originType, thread)
        { }

        public Conversation(ApplicationProfile profile, MessengerType messengerType, Contact contact, string message, DateTime time, bool isUtcTime, bool isIncome, ContentFormat ownerOverride, ArtifactFileMode originType = (ArtifactFileMode)1, IM.ConversationThread thread = null)
            :
                this((ProfileWithOwner)profile, messengerType, contact, message, time, isUtcTime, isIncome, ownerOverride, false, originType, thread)
        { }

        public Conversation(ProfileWithOwner profile, MessengerType messengerType, Contact contact, string message, DateTime time, bool isUtcTime, bool isIncome, ArtifactFileMode originType = (ArtifactFileMode)1, IM.ConversationThread thread = null)
            : this(profile, messengerType, contact, message, time, isUtcTime, isIncome, ContentFormat.Code0, originType, thread)
        { }

        public Conversation(ProfileWithOwner profile, MessengerType messengerType, Contact contact, string message, DateTime time, bool isUtcTime, bool isIncome, ContentFormat ownerOverride, ArtifactFileMode originType = (ArtifactFileMode)1, IM.ConversationThread thread = null)
            : this(profile, messengerType, contact, message, time, isUtcTime, isIncome, ownerOverride, true, originType, thread)
        { }

        private Conversation(ProfileWithOwner profile, MessengerType messengerType, Contact contact, string message, DateTime time, bool isUtcTime, bool isIncome, ContentFormat ownerOverride, bool linkToSubModules, ArtifactFileMode originType, IM.ConversationThread thread)
            : base(profile, ownerOverride)
        {
            MessengerType = messengerType;
            Text = message;
            // Done before the participant logic, but it touches only the time fields.
            SetTimes(time, isUtcTime);
            IsSent = isIncome ? IsSentType.Incoming : IsSentType.Outgoing;
            OriginType = originType;
            // Falls back to the contact's display name when no identifier is available.
            string contactUin = GetContactUin(contact);
            string contactNick = contact.Nick ?? string.Empty;
            Contact profileOwner = profile.ProfileOwner;
            // Without a profile owner, the profile's display name stands in as both the owner's
            // UIN and the owner's nick.
            string ownerUin = profileOwner != null ? GetContactUin(profileOwner) : profile.DisplayName;
            string ownerNick = profileOwner?.Nick ?? profile.DisplayName;

            if (thread != null)
            {
                FromUin = isIncome ? ownerUin : contactUin;
                FromNick = isIncome ? ownerNick : contactNick;
                if (thread.IsOneToOne)
                {
                    ToUin = isIncome ? contactUin : ownerUin;
                    ToNick = isIncome ? contactNick : ownerNick;
                }
                else
                {
                    // In a group thread the recipient is the thread itself, its native id and
                    // display name, whatever the direction.
                    ToUin = thread.NativeId;
                    ToNick = thread.DisplayName;
                }
            }
            else
            {
                FromUin = isIncome ? ownerUin : contactUin;
                ToUin = isIncome ? contactUin : ownerUin;
                FromNick = isIncome ? ownerNick : contactNick;
                ToNick = isIncome ? contactNick : ownerNick;
            }
            // Caching the passed contact means the Contact getter returns it without a database
            // lookup.
            NotPersistentContact = contact;
            ContactId = contact.Id;

            if (linkToSubModules)
            {
                // Only the ProfileWithOwner overloads get here. A null thread is simply skipped.
                contact.AddConversation(this);
                thread?.AddConversation(this);
            }
        }

        #endregion

        protected override Conversation InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            // Column names mirror GetSpecificFieldsToStore. The specific fields are read first,
            // then the base reads its own.
            LocalTime = DataReaderExtensions2.GetDateTime(reader, "Time");
            InternalFromIp = DataReaderExtensions2.GetString(reader, "InternalFromIp");
            ExternalFromIp = DataReaderExtensions2.GetString(reader, "ExternalFromIp");

            InternalToIp = DataReaderExtensions2.GetString(reader, "InternalToIp");
            ExternalToIp = DataReaderExtensions2.GetString(reader, "ExternalToIp");
            ReadStatus = (ParseMode)DataReaderExtensions2.GetInt(reader, "ReadStatus");
            // The stored integer is cast back without a range check.
            MessengerType = (MessengerType)DataReaderExtensions2.GetInt(reader, MessengerTypeName);
            FromNick = DataReaderExtensions2.GetString(reader, "FromNick");
            ToNick = DataReaderExtensions2.GetString(reader, "ToNick");
            OriginType = (ArtifactFileMode)DataReaderExtensions2.GetInt(reader, "OriginTypeId");

            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        protected override void ApplyAttachment(DbFile child, int foreignKey)
        {
            // Writes the same column named by AttachmentParentIdField, which links the file to
            // this conversation's key.
            child.ConversationId = foreignKey;
        }

        public string GetSummary()
        {
            string text;

            // Null or empty text gives an empty summary.
            if (string.IsNullOrEmpty(Text))
            {
                return string.Empty;
            }

            // Only "\n" is replaced, so a "\r" from a CRLF pair stays in the text.
            text = Text.Replace("\n", " ");

            // A 150-character text becomes its first 97 characters plus "...", 100 in all. A text
            // of exactly 97 characters is returned as it is.
            if (text.Length > ConversationWrapTextNumChars - "...".Length)
            {
                text = text.Substring(0, ConversationWrapTextNumChars - "...".Length) + "...";
            }
            return text;
        }

        public void SetDuration(int? duration)
        {
            // Null is accepted and stored as no duration.
            Duration = duration;
        }

        private void SetTimes(DateTime time, bool isUtcTime)
        {
            // The time given goes to one field only, and the other gets whatever
            // ClampToSqlDateTime returns for null.
            if (isUtcTime)
            {
                //only UTC
                TimeUtc = DateParser.ClampToSqlDateTime(time);
                LocalTime = DateParser.ClampToSqlDateTime(null);
            }
            else
            {
                LocalTime = DateParser.ClampToSqlDateTime(time);
                TimeUtc = DateParser.ClampToSqlDateTime(null);
            }
        }

/// <summary>
        /// Use this method in order to embed as much media attachments to any current conversation.
        /// </summary>
        public void AttachFiles(IEnumerable<DbFile> attachments)
        {
            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (var attachment in attachments)
            {
                // Each item is added in turn, and no check for duplicates is made here.
                AttachsContainer.AddAttachment(attachment);
            }
        }

        private static string GetContactUin(Contact contact)
        {
            // A null or empty result falls through to the display name.
            string uin = FormatHelper.FirstAvailableValue(contact);

            if (string.IsNullOrEmpty(uin))
            {
                return contact.DisplayName;
            }
            return uin;
        }
    }
}

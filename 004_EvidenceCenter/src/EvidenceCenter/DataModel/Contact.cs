/*
 * Models a contact that is written to and read from the main database's Contact table, and that
 * can be matched against other contacts by its identifiers. The constructors set the origin, disk
 * id, profile and parent link. The two store methods list column names and values in matching
 * order, and InitializeSpecificByReader reads the same columns back. Conversations found for the
 * contact wait in an in-memory list filled by AddConversation, and GetConversations writes them
 * out in one batch, stamped with the contact's Id. Two contacts are equal when their database Ids
 * match, or, when either Id is not positive, when they share a Uin, phone or email, ignoring case.
 */
using System;

using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.DataModel
{
    /// <summary>
    /// A contact row in the Contact table. It also serves as a conversation container and as a
    /// source of identifiers for matching, equality and ordering.
    /// </summary>
    public class Contact : ArtifactWithRelatedFiles<DataModel.Contact>, IContact, IConversationContainer, IContactIdentifiers, IEquatable<IContact>, IComparable<IContact>
    {
        public const string NotInListLabel = "Not in list";
        public const string ZeroIdText = "0";
        public const string UnknownLabel = "UNKNOWN";

        public const string ContactTableName = "Contact";

        public const string UinColumn = "Uin";
        public const string FirstNameColumn = "FirstName";
        public const string LastNameColumn = "LastName";
        public const string Phone1Column = "Phone1";
        public const string Phone2Column = "Phone2";
        public const string EmailColumn = "Email";
        public const string Email2Column = "Email2";
        public const string NickColumn = "Nick";
        public const string DisplayNameColumn = "DisplayName";
        public const string PhoneHomeColumn = "PhoneHome";
        public const string PhoneOfficeColumn = "PhoneOffice";
        public const string MoodColumn = "Mood";
        public const string LanguagesColumn = "Languages";
        public const string CountryColumn = "Country";
        public const string IpCountryColumn = "IpCountry";
        public const string ProvinceColumn = "Province";
        public const string CityColumn = "City";
        public const string AboutColumn = "About";
        public const string HomePageColumn = "HomePage";
        public const string AuthorizedContactsCountColumn = "AuthorizedContactsCount";
        public const string TimezoneColumn = "Timezone";
        public const string PopularityOrderColumn = "PopularityOrder";
        public const string BirthdayColumn = "Birthday";
        public const string ProfileTimestampColumn = "ProfileTimestamp";
        public const string LastOnlineTimestampColumn = "LastOnlineTimestamp";
        public const string LastUsedTimestampColumn = "LastUsedTimestamp";
        public const string MoodTimestampColumn = "MoodTimestamp";
        public const string AuthRequestTimestampColumn = "AuthRequestTimestamp";
        public const string AuthRequestReceivedTimestampColumn = "AuthRequestReceivedTimestamp";
        public const string AuthRequestSentTimestampColumn = "AuthRequestSentTimestamp";
        public const string RegistrationTimeColumn = "RegistrationTime";
        public const string PasswordColumn = "Password";
        public const string OrganizationColumn = "Organization";
        public const string NoteColumn = "Note";
        public const string JobTitleColumn = "JobTitle";
        public const string BirthDateColumn = "BirthDate";
        public const string AddressColumn = "Address";
        public const string HeightColumn = "Height";
        public const string WeightColumn = "Weight";
        public const string GenderTypeColumn = "GenderType";
        public const string BlockedColumn = "Blocked";
        public const string AddedTimestampColumn = "AddedTimestamp";
        public const string AgeColumn = "Age";
        public const string OriginIdColumn = "OriginId";
        public const string ChatHeadersColumn = "Chat headers";

        private string _uin;
        private string _firstName;
        private string _lastName;
        private string _phone1;
        private string _phone2;
        private string _email;
        private string _email2;
        private string _nick;
        private string _phoneHome;
        private string _phoneOffice;
        private string _mood;
        private string _languages;
        private string _country;
        private string _ipCountry;
        private string _province;
        private string _city;
        private string _about;
        private string _homePage;
        private int _authorizedContactsCount;
        private int _timezone;
        private int _popularityOrder;
        private DateTime _birthday;
        private DateTime _profileTimestamp;
        private DateTime _lastOnlineTimestamp;
        private DateTime _lastUsedTimestamp;
        private DateTime _moodTimestamp;
        private DateTime _authRequestTimestamp;
        private DateTime _authRequestReceivedTimestamp;
        private DateTime _authRequestSentTimestamp;
        private DateTime _registrationTime;
        private string _password;
        private string _organization;
        private string _note;
        private string _jobTitle;
        private string _birthDate;
        private string _address;
        private int? _height;
        private int? _weight;
        private int? _age;
        private bool _blocked;
        private DateTime _addedTimestamp;

        private int _parentId;
        private ContactOrigin _origin;
        private bool _isOwner;
        private bool _isGroup;
        private LocationKind _genderType;
        private string _displayName;
        /// <summary>
        /// Conversations queued by AddConversation that have not yet been saved. GetConversations
        /// swaps in a new empty list, so each queued item is handed out only once.
        /// </summary>
        public List<Conversation> conversations = new List<Conversation>();

        [Obsolete("Used only by ORM")]
        public Contact()
        {
        }

        /// <summary>
        /// Base of the other constructors. A null uin becomes an empty string, so Uin is non-null
        /// after construction even though setters may later assign null.
        /// </summary>
        protected Contact(string uin, ContactOrigin origin = ContactOrigin.Code3)
        {
            Origin = origin;
            Uin = uin ?? string.Empty;
        }

        /// <summary>
        /// Builds the owner contact. It sets the disk id, marks IsOwner, and copies the parent's Id
        /// into ParentId when a parent is given.
        /// </summary>
        public Contact(string uin, int diskId, Contact parent) : this(uin, ContactOrigin.Code6)
        {
            this.SetDiskId(diskId);
            IsOwner = true;
            SetParent(parent);
        }

        /// <summary>
        /// Builds a child contact under a parent. The parent is linked first, and then its disk id
        /// is reused by casting it to DiskBackedEntity&lt;Contact&gt;.
        /// </summary>
        public Contact(string uin, IProfile profile, Contact parent)
            : this(uin, ContactOrigin.Code7)
        {
            SetParent(parent);
            this.SetDiskId(((DiskBackedEntity<Contact>)parent).GetDiskId());
            Profile = profile;
        }

        /// <summary>
        /// The profile must not be null, because its DiskId is read to set this contact's disk id.
        /// </summary>
        public Contact(string uin, IProfile profile, ContactOrigin origin = ContactOrigin.Code3)
            : this(uin, origin)
        {
            Profile = profile;
            this.SetDiskId(profile.DiskId);
        }

        /// <summary>
        /// Null names are stored as empty strings. This lets display formatting and identifier
        /// checks see blanks rather than nulls.
        /// </summary>
        public Contact(string uin, IProfile profile, string firstName, string lastName, string nick, ContactOrigin origin = ContactOrigin.Code3)
            : this(uin, profile, origin)
        {
            FirstName = firstName ?? string.Empty;
            LastName = lastName ?? string.Empty;
            Nick = nick ?? string.Empty;
        }

        /// <summary>
        /// For mail contacts the address is used twice, as the Uin and as the Email, so both
        /// identifier slots hold the same value.
        /// </summary>
        public Contact(string email, IMailProfile profile) : this(email, profile, ContactOrigin.Code4)
        {
            Email = email;
        }

        #region Mapped properties

        public string Uin
        {
            get { return _uin; }
            set { _uin = value; }
        }
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }
        public string Phone1
        {
            get { return _phone1; }
            set { _phone1 = value; }
        }
        public string Phone2
        {
            get { return _phone2; }
            set { _phone2 = value; }
        }
        public string PhoneHome
        {
            get { return _phoneHome; }
            set { _phoneHome = value; }
        }
        public string PhoneOffice
        {
            get { return _phoneOffice; }
            set { _phoneOffice = value; }
        }
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }
        public string Email2
        {
            get { return _email2; }
            set { _email2 = value; }
        }
        public string Organization
        {
            get { return _organization; }
            set { _organization = value; }
        }
        public string Note
        {
            get { return _note; }
            set { _note = value; }
        }
        public string JobTitle
        {
            get { return _jobTitle; }
            set { _jobTitle = value; }
        }
        public string Nick
        {
            get { return _nick; }
            set { _nick = value; }
        }
        public string Mood
        {
            get { return _mood; }
            set { _mood = value; }
        }
        public string Languages
        {
            get { return _languages; }
            set { _languages = value; }
        }
        public string Country
        {
            get { return _country; }
            set { _country = value; }
        }
        public string IpCountry
        {
            get { return _ipCountry; }
            set { _ipCountry = value; }
        }
        public string Province
        {
            get { return _province; }
            set { _province = value; }
        }
        public string City
        {
            get { return _city; }
            set { _city = value; }
        }
        public string About
        {
            get { return _about; }
            set { _about = value; }
        }
        public string HomePage
        {
            get { return _homePage; }
            set { _homePage = value; }
        }
        public int AuthorizedContactsCount
        {
            get { return _authorizedContactsCount; }
            set { _authorizedContactsCount = value; }
        }
        public int Timezone
        {
            get { return _timezone; }
            set { _timezone = value; }
        }
        public int? Age
        {
            get { return _age; }
            set { _age = value; }
        }
        public int PopularityOrder
        {
            get { return _popularityOrder; }
            set { _popularityOrder = value; }
        }
        public DateTime Birthday
        {
            get { return _birthday; }
            set { _birthday = value; }
        }

        public string BirthDate
        {
            get { return _birthDate; }
            set { _birthDate = value; }
        }


        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        public DateTime ProfileTimestamp
        {
            get { return _profileTimestamp; }
            set { _profileTimestamp = value; }
        }
        public DateTime LastOnlineTimestampUTC
        {
            get { return _lastOnlineTimestamp; }
            set { _lastOnlineTimestamp = value; }
        }
        public DateTime LastUsedTimestamp
        {
            get { return _lastUsedTimestamp; }
            set { _lastUsedTimestamp = value; }
        }
        public DateTime MoodTimestamp
        {
            get { return _moodTimestamp; }
            set { _moodTimestamp = value; }
        }
        public DateTime AuthRequestTimestamp
        {
            get { return _authRequestTimestamp; }
            set { _authRequestTimestamp = value; }
        }
        public DateTime AuthRequestReceivedTimestamp
        {
            get { return _authRequestReceivedTimestamp; }
            set { _authRequestReceivedTimestamp = value; }
        }
        public DateTime AuthRequestSentTimestamp
        {
            get { return _authRequestSentTimestamp; }
            set { _authRequestSentTimestamp = value; }
        }
        public DateTime RegistrationTime
        {
            get { return _registrationTime; }
            set { _registrationTime = value; }
        }
        public DateTime AddedTimestamp
        {
            get { return _addedTimestamp; }
            set { _addedTimestamp = value; }
        }
        public int? Height
        {
            get { return _height; }
            set { _height = value; }
        }
        public int? Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }
        public bool Blocked
        {
            get { return _blocked; }
            set { _blocked = value; }
        }

        public bool IsOwner
        {
            get { return _isOwner; }
            set { _isOwner = value; }
        }
        public bool IsGroupContact
        {
            get { return _isGroup; }
            set { _isGroup = value; }
        }
        public LocationKind Gender
        {
            get { return _genderType; }
            set { _genderType = value; }
        }
        public ContactOrigin Origin
        {
            get { return _origin; }
            set { _origin = value; }
        }
        /// <summary>
        /// The interface sees the same stored number as a ReportLevel. The cast keeps the integer
        /// value, so both enums must keep aligned values.
        /// </summary>
        ReportLevel IConversationContainer.Origin => (ReportLevel)_origin;

        public string DisplayName
        {
            // The display name is computed lazily on first read from
            // FormatHelper.FormatFullDescription and then cached. Setting it to null makes the
            // next read compute it again.
            get { return _displayName ?? (_displayName = FormatHelper.FormatFullDescription(this)); }
            set { _displayName = value; }
        }

        #endregion

        #region Not Mapped properties

        public override string TableName
        {
            get { return ContactTableName; }
        }

        public override DbGroup DbGroup
        {
            get
            {
                return DbGroup.Main;
            }
        }

        public override KeyAbstractionType KeyAbstractionType
        {
            get
            {
                return KeyAbstractionType.Contact;
            }
        }

        /// <summary>
        /// ParentId is set only by SetParent and by the reader. It stays 0 when no parent was
        /// given.
        /// </summary>
        public int ParentId
        {
            get { return _parentId; }
            private set { _parentId = value; }
        }

        #endregion

        /// <summary>
        /// These column names must stay in the same order and count as the values in
        /// GetSpecificValuesToStore, because the two sequences are paired by position when stored.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            return base.GetSpecificFieldsToStore(dbEngine).Concat(new[]
                {
                    UinColumn,FirstNameColumn,LastNameColumn,Phone1Column,Phone2Column,EmailColumn,Email2Column,NickColumn, DisplayNameColumn, OriginIdColumn, "IsOwner", "ParentId", PhoneHomeColumn,PhoneOfficeColumn,OrganizationColumn, JobTitleColumn, NoteColumn, MoodColumn, LanguagesColumn, CountryColumn, IpCountryColumn, ProvinceColumn, CityColumn,
                    AboutColumn,HomePageColumn, AuthorizedContactsCountColumn,TimezoneColumn, PopularityOrderColumn, BirthdayColumn, ProfileTimestampColumn, LastOnlineTimestampColumn, LastUsedTimestampColumn,
                    MoodTimestampColumn, AuthRequestTimestampColumn, AuthRequestReceivedTimestampColumn, AuthRequestSentTimestampColumn,
                    GenderTypeColumn, RegistrationTimeColumn, PasswordColumn, BirthDateColumn, AddressColumn, HeightColumn, WeightColumn, BlockedColumn, AddedTimestampColumn, AgeColumn
                });
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            // The backing field _displayName is stored here instead of the DisplayName property. A
            // name that was never read or set is therefore saved as null and is not formatted at
            // store time.
            return base.GetSpecificValuesToStore(dbEngine).Concat(new object[]
                {
                    Uin,FirstName,LastName,Phone1,Phone2,Email,Email2,Nick, _displayName, Origin, IsOwner, ParentId, PhoneHome, PhoneOffice,Organization, JobTitle, Note, Mood, Languages, Country, IpCountry, Province, City,
                    About,HomePage, AuthorizedContactsCount, Timezone, PopularityOrder, Birthday, ProfileTimestamp, LastOnlineTimestampUTC, LastUsedTimestamp,
                    MoodTimestamp, AuthRequestTimestamp, AuthRequestReceivedTimestamp, AuthRequestSentTimestamp, Gender, RegistrationTime, Password, BirthDate, Address, Height, Weight, Blocked, AddedTimestamp, Age
                });
        }

        protected override Contact InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            // Because of the as-cast, Profile becomes null when the extra argument is not an
            // IImProfile.
            Profile = additionalArg as IImProfile;

            Uin = reader.GetString(UinColumn);
            FirstName = reader.GetString(FirstNameColumn);
            LastName = reader.GetString(LastNameColumn);
            Phone1 = reader.GetString(Phone1Column);
            Phone2 = reader.GetString(Phone2Column);
            Email = reader.GetString(EmailColumn);
            Email2 = reader.GetString(Email2Column);
            Nick = reader.GetString(NickColumn);
            // A name loaded from the column is cached as is. Only a null value causes the getter
            // to format a new one later.
            DisplayName = reader.GetString(DisplayNameColumn);
            // The stored integer is cast back to ContactOrigin without a range check, so any
            // stored number is accepted.
            Origin = (ContactOrigin)reader.GetInt(OriginIdColumn);
            IsOwner = reader.GetBool("IsOwner");
            ParentId = reader.GetInt("ParentId");
            PhoneHome = reader.GetString(PhoneHomeColumn);
            PhoneOffice = reader.GetString(PhoneOfficeColumn);
            Organization = reader.GetString(OrganizationColumn);

            JobTitle = reader.GetString(JobTitleColumn);
            Note = reader.GetString(NoteColumn);
            Mood = reader.GetString(MoodColumn);
            Languages = reader.GetString(LanguagesColumn);
            Country = reader.GetString(CountryColumn);
            IpCountry = reader.GetString(IpCountryColumn);
            Province = reader.GetString(ProvinceColumn);
            City = reader.GetString(CityColumn);
            About = reader.GetString(AboutColumn);
            HomePage = reader.GetString(HomePageColumn);
            AuthorizedContactsCount = reader.GetInt(AuthorizedContactsCountColumn);
            Timezone = reader.GetInt(TimezoneColumn);
            PopularityOrder = reader.GetInt(PopularityOrderColumn);
            Gender = (LocationKind)reader.GetInt(GenderTypeColumn);
            // Age, Height and Weight are nullable, so a missing column value stays null rather
            // than turning into 0.
            Age = reader.GetNullableInt(AgeColumn);
            Birthday = reader.GetDateTime(BirthdayColumn);
            ProfileTimestamp = reader.GetDateTime(ProfileTimestampColumn);
            LastOnlineTimestampUTC = reader.GetDateTime(LastOnlineTimestampColumn);
            LastUsedTimestamp = reader.GetDateTime(LastUsedTimestampColumn);
            MoodTimestamp = reader.GetDateTime(MoodTimestampColumn);
            AuthRequestTimestamp = reader.GetDateTime(AuthRequestTimestampColumn);
            AuthRequestReceivedTimestamp = reader.GetDateTime(AuthRequestReceivedTimestampColumn);
            AuthRequestSentTimestamp = reader.GetDateTime(AuthRequestSentTimestampColumn);
            RegistrationTime = reader.GetDateTime(RegistrationTimeColumn);
            Password = reader.GetString(PasswordColumn);
            BirthDate = reader.GetString(BirthDateColumn);
            Address = reader.GetString(AddressColumn);
            Height = reader.GetNullableInt(HeightColumn);
            Weight = reader.GetNullableInt(WeightColumn);
            Blocked = reader.GetBool(BlockedColumn);
            AddedTimestamp = reader.GetDateTime(AddedTimestampColumn);

            // The base class reads its own columns after this type's fields are filled, and its
            // return value is passed back to the caller.
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        private void SetParent(Contact parent)
        {
            // With no parent, ParentId keeps its current value, which is 0 for a new contact.
            if (parent == null) return;
            ParentId = parent.Id;
        }

        public static Contact CreateNotAvailable(IProfile profile, ContactOrigin origin)
        {
            return new Contact("0", profile, "Not available", string.Empty, string.Empty, origin);
        }

        public virtual int CompareTo(IContact other)
        {
            // Ordering is delegated entirely to ContactComparer.
            return ContactComparer.Compare(this, other);
        }

        internal void AddConversation(Conversation conversation)
        {
            // The conversation is only queued in memory. Nothing is written until GetConversations
            // runs.
            conversations.Add(conversation);
        }

        public IReadOnlyList<IConversation> GetConversations(IDbTransaction transaction)
        {
            // The atomic swap takes the pending list and leaves an empty one in its place, so a
            // second call returns only conversations added after the first.
            var conversations = Interlocked.Exchange(ref this.conversations, new List<Conversation>());
            // The public field could have been set to null from outside. In that case an empty
            // list is returned and nothing is saved.
            if (conversations is null)
                return new List<Conversation>();
            
            // Each conversation gets the contact's Id as it is at this moment. The contact needs
            // its database Id before this call, or the conversations are linked to 0.
            foreach (var conversation in conversations)
                conversation.ContactId = Id;

            // Saving is skipped for an empty batch. The callback inserts the rows in the given
            // transaction and then saves artifact entries for the same items under the primary
            // filter.
            if (conversations.Any())
                ApplicationProfile.SaveGeolocatedItems<Conversation, Conversation>(transaction,
                    conversations,
                    (trn,innerConversations) =>
                        {
                            MainDbModelHelper.InsertEnumerableInTransaction(trn, innerConversations);
                            ArtifactEntry.SaveAll<Conversation>(AppServices.GetPrimaryFilter(), trn, innerConversations);
                        });

            // The caller receives the same list that was just saved, not copies.
            return conversations;

        }
        
        public override bool Equals(object other)
        {
            // An object that is not an IContact can only be equal to this one if it is the same
            // reference.
            var iOther = other as IContact;
            if (iOther == null)
                return ReferenceEquals(this, other);
            return Equals(iOther);
        }
        
        public bool Equals(IContact other)
        {
            if (other == null)
                return false;
            // Contacts of different key kinds are never equal, even if their identifiers overlap.
            if (KeyAbstractionType != other.KeyAbstractionType)
                return false;
            // When both sides have a positive Id, only the Ids decide. For example, Ids 4 and 7
            // are unequal even if the two contacts share a phone.
            if (Id > 0 && other.Id > 0)
                return Id == other.Id;
            // If either Id is 0 or negative, any shared identifier makes the contacts equal.
            return Compare(this, other);
        }

        /// <summary>
        /// Collects the values used as identifiers: Uin, Phone1, Phone2 and Email. Null,
        /// empty and whitespace-only values are skipped so that two blank fields never count as a
        /// match.
        /// </summary>
        private static IEnumerable<string> AllUins(IContact contact)
        {
            return new [] { contact.Uin, contact.Phone1, contact.Phone2, contact.Email }
                .Where(it => !string.IsNullOrWhiteSpace(it));
        }

        private static bool Compare(IContact left, IContact right)
        {
            return AllUins(left).Intersect(AllUins(right), StringComparer.InvariantCultureIgnoreCase).Any();
        }

        /// <summary>
        /// The hash uses only the key kind, because Equals can also match contacts by any shared
        /// identifier, so contacts that are equal always share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return KeyAbstractionType.GetHashCode();
        }

        public virtual string GetTitle()
        {
            // Returns a SQL equality expression on the ContactId column with this contact's Id,
            // built by the main database's expression helper.
            return MainDbInstance.SqlExpression.Equal("ContactId", Id, null);
        }

        public virtual void SaveToMainDb()
        {
            // The writer lives only for the duration of the transaction. The contact and its
            // related files are stored inside that one transaction.
            using (var saveContext = new EvidenceWriter())
            {
                MainDbInstance.RunWithTransaction(transaction => StoreWithRelatedFiles(transaction, saveContext));
            }
        }

        public void UpdateStoredValues(IEnumerable<string> fieldNames, IEnumerable<object> fieldValues)
        {
            // The names and values must be in the same order and count. The helper queues the
            // insert rather than running it immediately.
            MainDbModelHelper.QueueInsert(this, fieldNames, fieldValues);
        }
        
        public void PersistToMainDb()
        {
            // Inserts this entity at once through the helper, without the related-file handling
            // that SaveToMainDb performs.
            MainDbModelHelper.InsertEntity(this);
        }

        internal IEnumerable<KeyValuePair<string, string>> EnumerateFieldPairs(IEnumerable<string> phones)
        {
            // Null and empty entries are dropped, and duplicates are removed ignoring case,
            // keeping the first spelling seen. Whitespace-only strings are not removed.
            var realPhoneNumbers = phones.Where(it => !string.IsNullOrEmpty(it)).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList();
            // With no usable numbers the sequence is empty and no phone field is changed.
            if (realPhoneNumbers.Count == 0)
                yield break;

            // The slots are filled in a fixed order: Phone1, Phone2, PhoneHome, PhoneOffice. Each
            // action assigns the number to the contact and also reports which column it went to.
            var actions = new Func<Contact, string, KeyValuePair<string, string>>[]
                {
                    (@this, number) =>
                        {
                            var key = Phone1Column;
                            @this.Phone1 = number;
                            return new KeyValuePair<string, string>(key, number);
                        },
                    (@this, number) =>
                        {
                            var key = Phone2Column;
                            @this.Phone2 = number;
                            return new KeyValuePair<string, string>(key, number);
                        },
                    (@this, number) =>
                        {
                            var key = PhoneHomeColumn;
                            @this.PhoneHome = number;
                            return new KeyValuePair<string, string>(key, number);
                        },
                    (@this, number) =>
                        {
                            var key = PhoneOfficeColumn;
                            @this.PhoneOffice = number;
                            return new KeyValuePair<string, string>(key, number);
                        },
                };

            // At most four numbers are used. For example, the input {"111", "", "111", "222"}
            // becomes {"111", "222"}, which sets Phone1 to "111" and Phone2 to "222" and leaves
            // the other slots unchanged.
            var count = Math.Min(realPhoneNumbers.Count, actions.Length);
            for (int index = 0; index < count; ++index)
                yield return actions[index](this, realPhoneNumbers[index]);
        }

        public void StoreFieldPairs(IEnumerable<string> phones)
        {
            // The iterator is lazy, so the assignments happen only while it is enumerated. The
            // empty loop body just drives it to the end so that every phone field is set.
            foreach (var pair in EnumerateFieldPairs(phones))
            {
            }
        }
    }
}

/*
 * Maps one evidence record between database rows and a wide set of mostly text properties, and
 * gives id-based access to most of them. The constructor starts a record from a byte offset and
 * length with default times. InitializeSpecificByReader instead fills the properties from the
 * reader's current row by column name, and only then hands off to the base class. SetColumnValue
 * and GetColumnValue read and write those same properties through a ColumnId switch, so code that
 * knows only a column id can edit or display a record. GetFieldValues exports the row values with
 * each one passed through a shared date normalizer, and the properties are the only state these
 * paths share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using EvidenceCenter.Database;
using EvidenceCenter.Base;

namespace ForensicCarver.KeyAbstractions.Data
{
    sealed public partial class DataAbstraction :
        EvidenceCenter.DataModel.ArtifactModelBase<DataAbstraction>,
        EvidenceCenter.Base.IDataAbstraction,
        EvidenceCenter.Base.IProfileItemKeyAbstraction,
        IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, ArtifactRecord, IAttachmentHolder
    {
        #region Public methods
        /// <summary>
        /// Creates a record for a byte range directly, without a database row. Offset and Length
        /// are stored exactly as passed. Nothing here rejects a negative offset or a zero length,
        /// so new DataAbstraction(4096, 0) is accepted and describes an empty range starting at
        /// 4096. Only these two values and the two time properties are set here. Every other
        /// property keeps whatever default it has until InitializeSpecificByReader or
        /// SetColumnValue assigns it.
        /// </summary>
        public DataAbstraction(Int64 offset, Int64 length)
        {
            this.Offset = offset;
            this.Length = length;
            // Both time properties start from the same DateParser.DefaultValue() result. A record
            // built here therefore reports matching local and UTC placeholder times until a reader
            // row or a caller replaces them.
            LocalTimeSafe = DateParser.DefaultValue();
            UtcTimeSafe = DateParser.DefaultValue();
        }

        /// <summary>
        /// Fills this instance from the reader's current row, so the caller must already have
        /// positioned the reader on a row, as IDataReader requires before values are read. Every
        /// assignment looks up its column by name through DataReaderExtensions2. Those helpers, not
        /// this method, decide what happens for a missing column or a DBNull value. dbEngine is
        /// used here only to choose the key column name. Both dbEngine and additionalArg are passed
        /// on unchanged to the base implementation.
        /// </summary>
        protected override DataAbstraction InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            // The two non-text values come first. DataProfileType is an int cast straight to the
            // enum, and a C# enum cast does no range check. A stored 7 that has no named
            // DataProfileType member still becomes (DataProfileType)7 and is kept as is, so later
            // switches on this property can meet unnamed values.
            IsValid = DataReaderExtensions2.GetBool(reader, "IsValid");
            DataProfileType = (DataProfileType)DataReaderExtensions2.GetInt(reader, "DataProfileType");
            // Offset is the only value whose column name is not a fixed string. It comes from
            // whatever EvidenceColumns.GetTableKey returns for the given dbEngine, so rows read
            // through different engines may use different key column names. Length and everything
            // after it use the literal names written here.
            Offset = DataReaderExtensions2.GetLong(reader, EvidenceColumns.GetTableKey(dbEngine));
            Length = DataReaderExtensions2.GetLong(reader, "Length");
            // Like Offset, these two read columns whose names differ from the property names: Time
            // and UtcTime. They replace the DateParser defaults the constructor puts into
            // LocalTimeSafe and UtcTimeSafe, so a reader-built record carries the stored times.
            LocalTimeSafe = DataReaderExtensions2.GetDateTime(reader, "Time");
            UtcTimeSafe = DataReaderExtensions2.GetDateTime(reader, "UtcTime");
            // From Message onward, each text property reads the column spelled exactly like the
            // property. Renaming a property without changing its quoted column name leaves the two
            // out of step, with no compile error. Only GeolocationDataId below uses nameof, which
            // ties its column name to the property name automatically.
            Message = DataReaderExtensions2.GetString(reader, "Message");
            Interlocutor = DataReaderExtensions2.GetString(reader, "Interlocutor");
            Type = DataReaderExtensions2.GetString(reader, "Type");
            TalkId = DataReaderExtensions2.GetString(reader, "TalkId");
            ConversationId = DataReaderExtensions2.GetString(reader, "ConversationId");
            SenderId = DataReaderExtensions2.GetString(reader, "SenderId");
            MessageParameters = DataReaderExtensions2.GetString(reader, "MessageParameters");
            InterlocutorUID = DataReaderExtensions2.GetString(reader, "InterlocutorUID");
            Url = DataReaderExtensions2.GetString(reader, "Url");
            LastModified = DataReaderExtensions2.GetString(reader, "LastModified");
            LastAccessed = DataReaderExtensions2.GetString(reader, "LastAccessed");
            SenderName = DataReaderExtensions2.GetString(reader, "SenderName");
            EntryType = DataReaderExtensions2.GetString(reader, "EntryType");
            Sender = DataReaderExtensions2.GetString(reader, "Sender");
            Recipient = DataReaderExtensions2.GetString(reader, "Recipient");
            InterlocutorHash = DataReaderExtensions2.GetString(reader, "InterlocutorHash");
            // ReadFlag reads the column named ReadFlag. In SetColumnValue and GetColumnValue,
            // however, the same property sits under ColumnId.Read, so a search for the column id
            // by its database name will not find it.
            ReadFlag = DataReaderExtensions2.GetString(reader, "ReadFlag");
            RecipientName = DataReaderExtensions2.GetString(reader, "RecipientName");
            MessageId = DataReaderExtensions2.GetString(reader, "MessageId");
            Caller = DataReaderExtensions2.GetString(reader, "Caller");
            CopyTo = DataReaderExtensions2.GetString(reader, "CopyTo");
            SignedBy = DataReaderExtensions2.GetString(reader, "SignedBy");
            Topic = DataReaderExtensions2.GetString(reader, "Topic");
            Preview = DataReaderExtensions2.GetString(reader, "Preview");
            Labels = DataReaderExtensions2.GetString(reader, "Labels");
            Rest = DataReaderExtensions2.GetString(reader, "Rest");
            ChatName = DataReaderExtensions2.GetString(reader, "ChatName");
            Identities = DataReaderExtensions2.GetString(reader, "Identities");
            Participants = DataReaderExtensions2.GetString(reader, "Participants");
            Reason = DataReaderExtensions2.GetString(reader, "Reason");
            Account = DataReaderExtensions2.GetString(reader, "Account");
            Protocol = DataReaderExtensions2.GetString(reader, "Protocol");
            FileName = DataReaderExtensions2.GetString(reader, "FileName");
            FileSize = DataReaderExtensions2.GetString(reader, "FileSize");
            Bcc = DataReaderExtensions2.GetString(reader, "Bcc");
            ProfilePhoto = DataReaderExtensions2.GetString(reader, "ProfilePhoto");
            Email = DataReaderExtensions2.GetString(reader, "Email");
            FirstName = DataReaderExtensions2.GetString(reader, "FirstName");
            LastName = DataReaderExtensions2.GetString(reader, "LastName");
            RecipientId = DataReaderExtensions2.GetString(reader, "RecipientId");
            Name = DataReaderExtensions2.GetString(reader, "Name");
            ScreenName = DataReaderExtensions2.GetString(reader, "ScreenName");
            Description = DataReaderExtensions2.GetString(reader, "Description");
            DefaultProfile = DataReaderExtensions2.GetString(reader, "DefaultProfile");
            Following = DataReaderExtensions2.GetString(reader, "Following");
            // CreationTime is read with GetString, like LastModified, LastAccessed and TakenAt, so
            // it holds the stored text and is never parsed into a DateTime here. Only the two
            // times at the top and the properties ending in TimeUtc are read with GetDateTime.
            // That split also decides which cast SetColumnValue applies to each id.
            CreationTime = DataReaderExtensions2.GetString(reader, "CreationTime");
            // The counts from FollowersCount down to StatusesCount are kept as text, and so are
            // ChildCount, FilesCount, FoldersCount, VisitCount and TypedCount further on. Sorting
            // or summing them needs parsing by the consumer, because a plain text ordering puts
            // "10" before "9".
            FollowersCount = DataReaderExtensions2.GetString(reader, "FollowersCount");
            FriendsCount = DataReaderExtensions2.GetString(reader, "FriendsCount");
            ListedCount = DataReaderExtensions2.GetString(reader, "ListedCount");
            FavoritesCount = DataReaderExtensions2.GetString(reader, "FavoritesCount");
            RetweetCount = DataReaderExtensions2.GetString(reader, "RetweetCount");
            StatusesCount = DataReaderExtensions2.GetString(reader, "StatusesCount");
            Location = DataReaderExtensions2.GetString(reader, "Location");
            Place = DataReaderExtensions2.GetString(reader, "Place");
            Geo = DataReaderExtensions2.GetString(reader, "Geo");
            Coordinates = DataReaderExtensions2.GetString(reader, "Coordinates");
            Source = DataReaderExtensions2.GetString(reader, "Source");
            Favorited = DataReaderExtensions2.GetString(reader, "Favorited");
            Urls = DataReaderExtensions2.GetString(reader, "Urls");
            UserMentions = DataReaderExtensions2.GetString(reader, "UserMentions");
            InReplyToUserId = DataReaderExtensions2.GetString(reader, "InReplyToUserId");
            InReplyToScreenName = DataReaderExtensions2.GetString(reader, "InReplyToScreenName");
            InReplyToStatusId = DataReaderExtensions2.GetString(reader, "InReplyToStatusId");
            FieldValue = DataReaderExtensions2.GetString(reader, "FieldValue");
            Channel = DataReaderExtensions2.GetString(reader, "Channel");
            PlayerName = DataReaderExtensions2.GetString(reader, "PlayerName");
            SenderGuid = DataReaderExtensions2.GetString(reader, "SenderGuid");
            ActivePlayer = DataReaderExtensions2.GetString(reader, "ActivePlayer");
            SenderPhoto = DataReaderExtensions2.GetString(reader, "SenderPhoto");
            RecipientPhoto = DataReaderExtensions2.GetString(reader, "RecipientPhoto");
            AlbumLink = DataReaderExtensions2.GetString(reader, "AlbumLink");
            AlbumName = DataReaderExtensions2.GetString(reader, "AlbumName");
            TakenAt = DataReaderExtensions2.GetString(reader, "TakenAt");
            Photos = DataReaderExtensions2.GetString(reader, "Photos");
            Files = DataReaderExtensions2.GetString(reader, "Files");
            Creator = DataReaderExtensions2.GetString(reader, "Creator");
            Path = DataReaderExtensions2.GetString(reader, "Path");
            CommentCount = DataReaderExtensions2.GetString(reader, "CommentCount");
            FolderId = DataReaderExtensions2.GetString(reader, "FolderId");
            CreatorName = DataReaderExtensions2.GetString(reader, "CreatorName");
            CreatorId = DataReaderExtensions2.GetString(reader, "CreatorId");
            LastModifierId = DataReaderExtensions2.GetString(reader, "LastModifierId");
            LastModifierName = DataReaderExtensions2.GetString(reader, "LastModifierName");
            ChildCount = DataReaderExtensions2.GetString(reader, "ChildCount");
            SharingLevel = DataReaderExtensions2.GetString(reader, "SharingLevel");
            FolderName = DataReaderExtensions2.GetString(reader, "FolderName");
            FilesCount = DataReaderExtensions2.GetString(reader, "FilesCount");
            FoldersCount = DataReaderExtensions2.GetString(reader, "FoldersCount");
            AlternateTrackerUrls = DataReaderExtensions2.GetString(reader, "AlternateTrackerUrls");
            // IsFriend and Favorited are text, not bool. IsValid is read with GetBool, but these
            // two keep the stored text, and SetColumnValue takes them as strings. Passing a boxed
            // true for either id therefore throws InvalidCastException.
            Status = DataReaderExtensions2.GetString(reader, "Status");
            IsFriend = DataReaderExtensions2.GetString(reader, "IsFriend");
            VisitCount = DataReaderExtensions2.GetString(reader, "VisitCount");
            UrlTitle = DataReaderExtensions2.GetString(reader, "UrlTitle");
            TypedCount = DataReaderExtensions2.GetString(reader, "TypedCount");
            // PublishTimeUtc, UpdateTimeUtc and EditTimeUtc here, plus ModifiedByMeTimeUtc and
            // LastViewedTimeUtc below, are the only later properties read with GetDateTime.
            // SetColumnValue unboxes exactly these five ids as DateTime. If one of them moves
            // between text and date, the reader call and the setter cast must change together.
            PublishTimeUtc = DataReaderExtensions2.GetDateTime(reader, "PublishTimeUtc");
            UpdateTimeUtc = DataReaderExtensions2.GetDateTime(reader, "UpdateTimeUtc");
            EditTimeUtc = DataReaderExtensions2.GetDateTime(reader, "EditTimeUtc");
            ContentType = DataReaderExtensions2.GetString(reader, "ContentType");
            Author = DataReaderExtensions2.GetString(reader, "Author");
            ModifiedByMeTimeUtc = DataReaderExtensions2.GetDateTime(reader, "ModifiedByMeTimeUtc");
            LastModifiedBy = DataReaderExtensions2.GetString(reader, "LastModifiedBy");
            LastViewedTimeUtc = DataReaderExtensions2.GetDateTime(reader, "LastViewedTimeUtc");
            Md5Checksum = DataReaderExtensions2.GetString(reader, "Md5Checksum");
            SuggestedFileName = DataReaderExtensions2.GetString(reader, "SuggestedFileName");
            // Json is read as a plain string and is not parsed here. Malformed text loads without
            // error here and can only fail wherever it is later parsed.
            Json = DataReaderExtensions2.GetString(reader, "Json");
            ToGender = DataReaderExtensions2.GetString(reader, "ToGender");
            FromGender = DataReaderExtensions2.GetString(reader, "FromGender");
            Category = DataReaderExtensions2.GetString(reader, "Category");
            // UrlCategory and SearchEngineType follow the DataProfileType pattern: an int column
            // cast to an enum with no check, so an unknown stored number survives as an unnamed
            // enum value. Unlike DataProfileType, both are also reachable through SetColumnValue,
            // which expects a boxed enum there rather than a number.
            UrlCategory = (UrlCategory)DataReaderExtensions2.GetInt(reader, "UrlCategory");
            SearchTerm = DataReaderExtensions2.GetString(reader, "SearchTerm");
            SearchEngineType = (SearchEngineType)DataReaderExtensions2.GetInt(reader, "SearchEngineType");
            // GeolocationDataId is the one column named through nameof, and it is read as an int.
            // It has no case in SetColumnValue or GetColumnValue, so it can be changed only
            // through its property.
            GeolocationDataId = DataReaderExtensions2.GetInt(reader, nameof(GeolocationDataId));
            ThreadId = DataReaderExtensions2.GetString(reader, "ThreadId");
            StatusId = DataReaderExtensions2.GetString(reader, "StatusId");
            EventId = DataReaderExtensions2.GetString(reader, "EventId");
            EventQualifiers = DataReaderExtensions2.GetString(reader, "EventQualifiers");
            // The base implementation runs only after every column above is assigned, so anything
            // it does already sees these values. Its return value becomes this method's result.
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        /// <summary>
        /// Writes one property chosen by column id, casting value to that property's type. For text
        /// ids, a null value is stored as null, while a value of any other type throws
        /// InvalidCastException. For example, passing the boxed int 5 for ColumnId.FriendsCount
        /// fails instead of storing "5". For the five date ids, value must be a boxed DateTime, and
        /// null throws NullReferenceException when unboxed. An id with no case throws
        /// NotSupportedException, whereas GetColumnValue logs and returns null.
        /// </summary>
        public void SetColumnValue(ColumnId columnId, object value)
        {
            // Each case assigns a single property and breaks, so exactly one property changes per
            // successful call and no case falls through. The braces only scope each case block.
            // Case order carries no meaning, and GetColumnValue lists the same ids in the same
            // order, which helps keep the two switches in step when a column is added.
            switch (columnId)
            {
                case ColumnId.Account:
                    {
                        Account = (string)value;
                        break;
                    }
                case ColumnId.Bcc:
                    {
                        Bcc = (string)value;
                        break;
                    }
                case ColumnId.FriendsCount:
                    {
                        FriendsCount = (string)value;
                        break;
                    }
                case ColumnId.Json:
                    {
                        Json = (string)value;
                        break;
                    }
                case ColumnId.LastAccessed:
                    {
                        LastAccessed = (string)value;
                        break;
                    }
                // ColumnId.Read is the only case whose id differs from the name of the property it
                // writes, which is ReadFlag. For example, SetColumnValue(ColumnId.Read, "1")
                // followed by GetColumnValue(ColumnId.Read) goes through ReadFlag both times.
                case ColumnId.Read:
                    {
                        ReadFlag = (string)value;
                        break;
                    }
                case ColumnId.LastModified:
                    {
                        LastModified = (string)value;
                        break;
                    }
                case ColumnId.SignedBy:
                    {
                        SignedBy = (string)value;
                        break;
                    }
                case ColumnId.CopyTo:
                    {
                        CopyTo = (string)value;
                        break;
                    }
                // This is the first DateTime case. A date held as text must be parsed before it is
                // passed, because unboxing a string as DateTime throws InvalidCastException rather
                // than converting it. The same holds for the other four date ids.
                case ColumnId.ModifiedByMeTimeUtc:
                    {
                        ModifiedByMeTimeUtc = (DateTime)value;
                        break;
                    }
                case ColumnId.Identities:
                    {
                        Identities = (string)value;
                        break;
                    }
                case ColumnId.FileName:
                    {
                        FileName = (string)value;
                        break;
                    }
                case ColumnId.SuggestedFileName:
                    {
                        SuggestedFileName = (string)value;
                        break;
                    }
                case ColumnId.Category:
                    {
                        Category = (string)value;
                        break;
                    }
                // TakenAt is a text property even though it names a time, so value must be a
                // string here. A boxed DateTime passed for this id throws InvalidCastException.
                // CreationTime, LastModified and LastAccessed behave the same way.
                case ColumnId.TakenAt:
                    {
                        TakenAt = (string)value;
                        break;
                    }
                case ColumnId.AlbumLink:
                    {
                        AlbumLink = (string)value;
                        break;
                    }
                case ColumnId.FolderName:
                    {
                        FolderName = (string)value;
                        break;
                    }
                case ColumnId.Name:
                    {
                        Name = (string)value;
                        break;
                    }
                case ColumnId.CreationTime:
                    {
                        CreationTime = (string)value;
                        break;
                    }
                case ColumnId.FolderId:
                    {
                        FolderId = (string)value;
                        break;
                    }
                case ColumnId.InReplyToStatusId:
                    {
                        InReplyToStatusId = (string)value;
                        break;
                    }
                case ColumnId.AlternateTrackerUrls:
                    {
                        AlternateTrackerUrls = (string)value;
                        break;
                    }
                case ColumnId.PublishTimeUtc:
                    {
                        PublishTimeUtc = (DateTime)value;
                        break;
                    }
                case ColumnId.LastViewedTimeUtc:
                    {
                        LastViewedTimeUtc = (DateTime)value;
                        break;
                    }
                case ColumnId.Favorited:
                    {
                        Favorited = (string)value;
                        break;
                    }
                case ColumnId.StatusId:
                    {
                        StatusId = (string)value;
                        break;
                    }
                case ColumnId.ActivePlayer:
                    {
                        ActivePlayer = (string)value;
                        break;
                    }
                case ColumnId.EditTimeUtc:
                    {
                        EditTimeUtc = (DateTime)value;
                        break;
                    }
                case ColumnId.Caller:
                    {
                        Caller = (string)value;
                        break;
                    }
                case ColumnId.Status:
                    {
                        Status = (string)value;
                        break;
                    }
                case ColumnId.InterlocutorHash:
                    {
                        InterlocutorHash = (string)value;
                        break;
                    }
                case ColumnId.Rest:
                    {
                        Rest = (string)value;
                        break;
                    }
                case ColumnId.CreatorName:
                    {
                        CreatorName = (string)value;
                        break;
                    }
                case ColumnId.CreatorId:
                    {
                        CreatorId = (string)value;
                        break;
                    }
                case ColumnId.FoldersCount:
                    {
                        FoldersCount = (string)value;
                        break;
                    }
                case ColumnId.FilesCount:
                    {
                        FilesCount = (string)value;
                        break;
                    }
                case ColumnId.UpdateTimeUtc:
                    {
                        UpdateTimeUtc = (DateTime)value;
                        break;
                    }
                case ColumnId.ChatName:
                    {
                        ChatName = (string)value;
                        break;
                    }
                case ColumnId.UserMentions:
                    {
                        UserMentions = (string)value;
                        break;
                    }
                case ColumnId.DefaultProfile:
                    {
                        DefaultProfile = (string)value;
                        break;
                    }
                case ColumnId.MessageParameters:
                    {
                        MessageParameters = (string)value;
                        break;
                    }
                case ColumnId.ContentType:
                    {
                        ContentType = (string)value;
                        break;
                    }
                case ColumnId.Channel:
                    {
                        Channel = (string)value;
                        break;
                    }
                case ColumnId.SenderId:
                    {
                        SenderId = (string)value;
                        break;
                    }
                case ColumnId.Md5Checksum:
                    {
                        Md5Checksum = (string)value;
                        break;
                    }
                case ColumnId.VisitCount:
                    {
                        VisitCount = (string)value;
                        break;
                    }
                case ColumnId.Photos:
                    {
                        Photos = (string)value;
                        break;
                    }
                case ColumnId.InterlocutorUID:
                    {
                        InterlocutorUID = (string)value;
                        break;
                    }
                case ColumnId.Reason:
                    {
                        Reason = (string)value;
                        break;
                    }
                case ColumnId.LastModifierName:
                    {
                        LastModifierName = (string)value;
                        break;
                    }
                case ColumnId.LastModifierId:
                    {
                        LastModifierId = (string)value;
                        break;
                    }
                case ColumnId.Url:
                    {
                        Url = (string)value;
                        break;
                    }
                case ColumnId.UrlTitle:
                    {
                        UrlTitle = (string)value;
                        break;
                    }
                case ColumnId.UrlCategory:
                    {
                        // value must be a boxed UrlCategory. A category written as text, such as
                        // its member name, is not parsed here and throws InvalidCastException, so
                        // a string source has to be converted, for example with Enum.Parse, before
                        // it is passed.
                        UrlCategory = (UrlCategory)value;
                        break;
                    }
                case ColumnId.Author:
                    {
                        Author = (string)value;
                        break;
                    }
                case ColumnId.LastModifiedBy:
                    {
                        LastModifiedBy = (string)value;
                        break;
                    }
                // UnicodeData and UTF8Data can be set and read by id, but
                // InitializeSpecificByReader assigns neither. After a row is loaded, they keep
                // whatever the instance held before.
                case ColumnId.UnicodeData:
                    {
                        UnicodeData = (string)value;
                        break;
                    }
                case ColumnId.UTF8Data:
                    {
                        UTF8Data = (string)value;
                        break;
                    }
                case ColumnId.TypedCount:
                    {
                        TypedCount = (string)value;
                        break;
                    }
                case ColumnId.Participants:
                    {
                        Participants = (string)value;
                        break;
                    }
                case ColumnId.SearchTerm:
                    {
                        SearchTerm = (string)value;
                        break;
                    }
                case ColumnId.SearchEngineType:
                    {
                        // The UrlCategory rule applies here too: value must be a boxed
                        // SearchEngineType, and a string naming the engine throws
                        // InvalidCastException.
                        SearchEngineType = (SearchEngineType)value;
                        break;
                    }
                case ColumnId.ThreadId:
                    {
                        ThreadId = (string)value;
                        break;
                    }
                case ColumnId.Source:
                    {
                        Source = (string)value;
                        break;
                    }
                case ColumnId.Geo:
                    {
                        Geo = (string)value;
                        break;
                    }
                case ColumnId.Coordinates:
                    {
                        Coordinates = (string)value;
                        break;
                    }
                case ColumnId.Protocol:
                    {
                        Protocol = (string)value;
                        break;
                    }
                case ColumnId.EventId:
                    {
                        EventId = (string)value;
                        break;
                    }
                case ColumnId.SharingLevel:
                    {
                        SharingLevel = (string)value;
                        break;
                    }
                case ColumnId.EventQualifiers:
                    {
                        EventQualifiers = (string)value;
                        break;
                    }
                case ColumnId.FollowersCount:
                    {
                        FollowersCount = (string)value;
                        break;
                    }
                case ColumnId.ScreenName:
                    {
                        ScreenName = (string)value;
                        break;
                    }
                case ColumnId.SenderName:
                    {
                        SenderName = (string)value;
                        break;
                    }
                case ColumnId.Location:
                    {
                        Location = (string)value;
                        break;
                    }
                case ColumnId.Place:
                    {
                        Place = (string)value;
                        break;
                    }
                case ColumnId.ChildCount:
                    {
                        ChildCount = (string)value;
                        break;
                    }
                case ColumnId.FieldValue:
                    {
                        FieldValue = (string)value;
                        break;
                    }
                case ColumnId.Sender:
                    {
                        Sender = (string)value;
                        break;
                    }
                case ColumnId.Description:
                    {
                        Description = (string)value;
                        break;
                    }
                case ColumnId.ToGender:
                    {
                        ToGender = (string)value;
                        break;
                    }
                case ColumnId.CommentCount:
                    {
                        CommentCount = (string)value;
                        break;
                    }
                case ColumnId.FromGender:
                    {
                        FromGender = (string)value;
                        break;
                    }
                case ColumnId.Labels:
                    {
                        Labels = (string)value;
                        break;
                    }
                case ColumnId.IsFriend:
                    {
                        IsFriend = (string)value;
                        break;
                    }
                case ColumnId.StatusesCount:
                    {
                        StatusesCount = (string)value;
                        break;
                    }
                case ColumnId.RetweetCount:
                    {
                        RetweetCount = (string)value;
                        break;
                    }
                case ColumnId.Following:
                    {
                        Following = (string)value;
                        break;
                    }
                case ColumnId.Creator:
                    {
                        Creator = (string)value;
                        break;
                    }
                case ColumnId.ProfilePhoto:
                    {
                        ProfilePhoto = (string)value;
                        break;
                    }
                case ColumnId.LastName:
                    {
                        LastName = (string)value;
                        break;
                    }
                case ColumnId.Email:
                    {
                        Email = (string)value;
                        break;
                    }
                case ColumnId.FirstName:
                    {
                        FirstName = (string)value;
                        break;
                    }
                case ColumnId.TalkId:
                    {
                        TalkId = (string)value;
                        break;
                    }
                case ColumnId.InReplyToScreenName:
                    {
                        InReplyToScreenName = (string)value;
                        break;
                    }
                case ColumnId.InReplyToUserId:
                    {
                        InReplyToUserId = (string)value;
                        break;
                    }
                case ColumnId.MessageId:
                    {
                        MessageId = (string)value;
                        break;
                    }
                case ColumnId.RecipientId:
                    {
                        RecipientId = (string)value;
                        break;
                    }
                case ColumnId.RecipientName:
                    {
                        RecipientName = (string)value;
                        break;
                    }
                case ColumnId.FileSize:
                    {
                        FileSize = (string)value;
                        break;
                    }
                case ColumnId.PlayerName:
                    {
                        PlayerName = (string)value;
                        break;
                    }
                case ColumnId.Recipient:
                    {
                        Recipient = (string)value;
                        break;
                    }
                case ColumnId.SenderGuid:
                    {
                        SenderGuid = (string)value;
                        break;
                    }
                case ColumnId.SenderPhoto:
                    {
                        SenderPhoto = (string)value;
                        break;
                    }
                case ColumnId.RecipientPhoto:
                    {
                        RecipientPhoto = (string)value;
                        break;
                    }
                case ColumnId.Files:
                    {
                        Files = (string)value;
                        break;
                    }
                case ColumnId.AlbumName:
                    {
                        AlbumName = (string)value;
                        break;
                    }
                case ColumnId.Urls:
                    {
                        Urls = (string)value;
                        break;
                    }
                case ColumnId.Path:
                    {
                        Path = (string)value;
                        break;
                    }
                case ColumnId.Topic:
                    {
                        Topic = (string)value;
                        break;
                    }
                case ColumnId.Preview:
                    {
                        Preview = (string)value;
                        break;
                    }
                case ColumnId.ListedCount:
                    {
                        ListedCount = (string)value;
                        break;
                    }
                case ColumnId.FavoritesCount:
                    {
                        FavoritesCount = (string)value;
                        break;
                    }
                case ColumnId.Interlocutor:
                    {
                        Interlocutor = (string)value;
                        break;
                    }
                case ColumnId.Message:
                    {
                        Message = (string)value;
                        break;
                    }
                case ColumnId.ConversationId:
                    {
                        ConversationId = (string)value;
                        break;
                    }
                case ColumnId.Type:
                    {
                        Type = (string)value;
                        break;
                    }
                case ColumnId.EntryType:
                    {
                        EntryType = (string)value;
                        break;
                    }
                // Any ColumnId value without a case above lands here, including an integer cast to
                // ColumnId that names no member. Nothing has been assigned when this throws, so a
                // rejected call leaves the object unchanged. Offset, Length, IsValid,
                // DataProfileType, LocalTimeSafe, UtcTimeSafe and GeolocationDataId have no case
                // in this switch or in GetColumnValue, so they are reachable only through their
                // properties.
                default:
                    {
                        // The message does not include the id, so a caller that sees this
                        // exception must check which ColumnId it passed itself. The read path in
                        // GetColumnValue does log the id.
                        throw (new NotSupportedException("Such column Id is not supported"));
                    }
            }
        }

        /// <summary>
        /// Reads one property by column id and returns it as object. Text properties come back as
        /// their string, possibly null. Date and enum properties come back boxed, so each call
        /// creates a new box: two results for the same property are equal by Equals but not by
        /// reference. A boxed value returned for a date or enum id has the exact type
        /// SetColumnValue unboxes for that id, so it can be passed straight back to Set. An
        /// unsupported id does not throw; it is logged and yields null, which a caller cannot tell
        /// apart from a null text property.
        /// </summary>
        public object GetColumnValue(ColumnId columnId)
        {
            // Every case returns directly, so no breaks are needed. An id that matches no case
            // leaves the switch and reaches the logging below. For example,
            // GetColumnValue(ColumnId.EditTimeUtc) returns the EditTimeUtc DateTime boxed, while
            // GetColumnValue(ColumnId.Read) returns the ReadFlag string.
            switch (columnId)
            {
                case ColumnId.Account:
                    {
                        return Account;
                    }
                case ColumnId.Bcc:
                    {
                        return Bcc;
                    }
                case ColumnId.FriendsCount:
                    {
                        return FriendsCount;
                    }
                case ColumnId.Json:
                    {
                        return Json;
                    }
                case ColumnId.LastAccessed:
                    {
                        return LastAccessed;
                    }
                case ColumnId.Read:
                    {
                        return ReadFlag;
                    }
                case ColumnId.LastModified:
                    {
                        return LastModified;
                    }
                case ColumnId.SignedBy:
                    {
                        return SignedBy;
                    }
                case ColumnId.CopyTo:
                    {
                        return CopyTo;
                    }
                case ColumnId.ModifiedByMeTimeUtc:
                    {
                        return ModifiedByMeTimeUtc;
                    }
                case ColumnId.Identities:
                    {
                        return Identities;
                    }
                case ColumnId.FileName:
                    {
                        return FileName;
                    }
                case ColumnId.SuggestedFileName:
                    {
                        return SuggestedFileName;
                    }
                case ColumnId.Category:
                    {
                        return Category;
                    }
                case ColumnId.TakenAt:
                    {
                        return TakenAt;
                    }
                case ColumnId.AlbumLink:
                    {
                        return AlbumLink;
                    }
                case ColumnId.FolderName:
                    {
                        return FolderName;
                    }
                case ColumnId.Name:
                    {
                        return Name;
                    }
                case ColumnId.CreationTime:
                    {
                        return CreationTime;
                    }
                case ColumnId.FolderId:
                    {
                        return FolderId;
                    }
                case ColumnId.InReplyToStatusId:
                    {
                        return InReplyToStatusId;
                    }
                case ColumnId.AlternateTrackerUrls:
                    {
                        return AlternateTrackerUrls;
                    }
                case ColumnId.PublishTimeUtc:
                    {
                        return PublishTimeUtc;
                    }
                case ColumnId.LastViewedTimeUtc:
                    {
                        return LastViewedTimeUtc;
                    }
                case ColumnId.Favorited:
                    {
                        return Favorited;
                    }
                case ColumnId.StatusId:
                    {
                        return StatusId;
                    }
                case ColumnId.ActivePlayer:
                    {
                        return ActivePlayer;
                    }
                case ColumnId.EditTimeUtc:
                    {
                        return EditTimeUtc;
                    }
                case ColumnId.Caller:
                    {
                        return Caller;
                    }
                case ColumnId.Status:
                    {
                        return Status;
                    }
                case ColumnId.InterlocutorHash:
                    {
                        return InterlocutorHash;
                    }
                case ColumnId.Rest:
                    {
                        return Rest;
                    }
                case ColumnId.CreatorName:
                    {
                        return CreatorName;
                    }
                case ColumnId.CreatorId:
                    {
                        return CreatorId;
                    }
                case ColumnId.FoldersCount:
                    {
                        return FoldersCount;
                    }
                case ColumnId.FilesCount:
                    {
                        return FilesCount;
                    }
                case ColumnId.UpdateTimeUtc:
                    {
                        return UpdateTimeUtc;
                    }
                case ColumnId.ChatName:
                    {
                        return ChatName;
                    }
                case ColumnId.UserMentions:
                    {
                        return UserMentions;
                    }
                case ColumnId.DefaultProfile:
                    {
                        return DefaultProfile;
                    }
                case ColumnId.MessageParameters:
                    {
                        return MessageParameters;
                    }
                case ColumnId.ContentType:
                    {
                        return ContentType;
                    }
                case ColumnId.Channel:
                    {
                        return Channel;
                    }
                case ColumnId.SenderId:
                    {
                        return SenderId;
                    }
                case ColumnId.Md5Checksum:
                    {
                        return Md5Checksum;
                    }
                case ColumnId.VisitCount:
                    {
                        return VisitCount;
                    }
                case ColumnId.Photos:
                    {
                        return Photos;
                    }
                case ColumnId.InterlocutorUID:
                    {
                        return InterlocutorUID;
                    }
                case ColumnId.Reason:
                    {
                        return Reason;
                    }
                case ColumnId.LastModifierName:
                    {
                        return LastModifierName;
                    }
                case ColumnId.LastModifierId:
                    {
                        return LastModifierId;
                    }
                case ColumnId.Url:
                    {
                        return Url;
                    }
                case ColumnId.UrlTitle:
                    {
                        return UrlTitle;
                    }
                case ColumnId.UrlCategory:
                    {
                        return UrlCategory;
                    }
                case ColumnId.Author:
                    {
                        return Author;
                    }
                case ColumnId.LastModifiedBy:
                    {
                        return LastModifiedBy;
                    }
                case ColumnId.UnicodeData:
                    {
                        return UnicodeData;
                    }
                case ColumnId.UTF8Data:
                    {
                        return UTF8Data;
                    }
                case ColumnId.TypedCount:
                    {
                        return TypedCount;
                    }
                case ColumnId.Participants:
                    {
                        return Participants;
                    }
                case ColumnId.SearchTerm:
                    {
                        return SearchTerm;
                    }
                case ColumnId.SearchEngineType:
                    {
                        return SearchEngineType;
                    }
                case ColumnId.ThreadId:
                    {
                        return ThreadId;
                    }
                case ColumnId.Source:
                    {
                        return Source;
                    }
                case ColumnId.Geo:
                    {
                        return Geo;
                    }
                case ColumnId.Coordinates:
                    {
                        return Coordinates;
                    }
                case ColumnId.Protocol:
                    {
                        return Protocol;
                    }
                case ColumnId.EventId:
                    {
                        return EventId;
                    }
                case ColumnId.SharingLevel:
                    {
                        return SharingLevel;
                    }
                case ColumnId.EventQualifiers:
                    {
                        return EventQualifiers;
                    }
                case ColumnId.FollowersCount:
                    {
                        return FollowersCount;
                    }
                case ColumnId.ScreenName:
                    {
                        return ScreenName;
                    }
                case ColumnId.SenderName:
                    {
                        return SenderName;
                    }
                case ColumnId.Location:
                    {
                        return Location;
                    }
                case ColumnId.Place:
                    {
                        return Place;
                    }
                case ColumnId.ChildCount:
                    {
                        return ChildCount;
                    }
                case ColumnId.FieldValue:
                    {
                        return FieldValue;
                    }
                case ColumnId.Sender:
                    {
                        return Sender;
                    }
                case ColumnId.Description:
                    {
                        return Description;
                    }
                case ColumnId.ToGender:
                    {
                        return ToGender;
                    }
                case ColumnId.CommentCount:
                    {
                        return CommentCount;
                    }
                case ColumnId.FromGender:
                    {
                        return FromGender;
                    }
                case ColumnId.Labels:
                    {
                        return Labels;
                    }
                case ColumnId.IsFriend:
                    {
                        return IsFriend;
                    }
                case ColumnId.StatusesCount:
                    {
                        return StatusesCount;
                    }
                case ColumnId.RetweetCount:
                    {
                        return RetweetCount;
                    }
                case ColumnId.Following:
                    {
                        return Following;
                    }
                case ColumnId.Creator:
                    {
                        return Creator;
                    }
                case ColumnId.ProfilePhoto:
                    {
                        return ProfilePhoto;
                    }
                case ColumnId.LastName:
                    {
                        return LastName;
                    }
                case ColumnId.Email:
                    {
                        return Email;
                    }
                case ColumnId.FirstName:
                    {
                        return FirstName;
                    }
                case ColumnId.TalkId:
                    {
                        return TalkId;
                    }
                case ColumnId.InReplyToScreenName:
                    {
                        return InReplyToScreenName;
                    }
                case ColumnId.InReplyToUserId:
                    {
                        return InReplyToUserId;
                    }
                case ColumnId.MessageId:
                    {
                        return MessageId;
                    }
                case ColumnId.RecipientId:
                    {
                        return RecipientId;
                    }
                case ColumnId.RecipientName:
                    {
                        return RecipientName;
                    }
                case ColumnId.FileSize:
                    {
                        return FileSize;
                    }
                case ColumnId.PlayerName:
                    {
                        return PlayerName;
                    }
                case ColumnId.Recipient:
                    {
                        return Recipient;
                    }
                case ColumnId.SenderGuid:
                    {
                        return SenderGuid;
                    }
                case ColumnId.SenderPhoto:
                    {
                        return SenderPhoto;
                    }
                case ColumnId.RecipientPhoto:
                    {
                        return RecipientPhoto;
                    }
                case ColumnId.Files:
                    {
                        return Files;
                    }
                case ColumnId.AlbumName:
                    {
                        return AlbumName;
                    }
                case ColumnId.Urls:
                    {
                        return Urls;
                    }
                case ColumnId.Path:
                    {
                        return Path;
                    }
                case ColumnId.Topic:
                    {
                        return Topic;
                    }
                case ColumnId.Preview:
                    {
                        return Preview;
                    }
                case ColumnId.ListedCount:
                    {
                        return ListedCount;
                    }
                case ColumnId.FavoritesCount:
                    {
                        return FavoritesCount;
                    }
                case ColumnId.Interlocutor:
                    {
                        return Interlocutor;
                    }
                case ColumnId.Message:
                    {
                        return Message;
                    }
                case ColumnId.ConversationId:
                    {
                        return ConversationId;
                    }
                case ColumnId.Type:
                    {
                        return Type;
                    }
                case ColumnId.EntryType:
                    {
                        // EntryType is the last supported id. None of the three member lists here
                        // is derived from the others. A new column therefore needs a case in this
                        // switch, a case in SetColumnValue and, if it comes from the database, a
                        // read in InitializeSpecificByReader.
                        return EntryType;
                    }
            }
            // Only ids without a case reach this line. The error goes to
            // AppServices.SecondaryStore with the id as a format argument, and the method then
            // returns null instead of throwing. An unsupported id thus lets a reading caller carry
            // on, while the same id passed to SetColumnValue throws NotSupportedException.
            AppServices.SecondaryStore.LogError("Column {0} is not supported", new object[] { columnId });
            return null;
        }

        #endregion

        /// <summary>
        /// Returns this record's row values, in the order EvidenceColumns.GetRowValues produces
        /// them, with each value passed through NormalizeDateValue. The result is a lazy LINQ
        /// sequence. Normalization runs per element only while the caller enumerates it, and
        /// enumerating twice repeats that work. A caller that needs a fixed snapshot should
        /// materialize it, for example with ToList.
        /// </summary>
        public IEnumerable<object> GetFieldValues()
        {
            // DelegateCache.Instance.NormalizeDateValue is evaluated once, when GetFieldValues
            // runs, and the resulting delegate is reused for every element. A later change to what
            // DelegateCache.Instance returns does not affect a sequence already handed out.
            return EvidenceColumns.GetRowValues(this).Select(DelegateCache.Instance.NormalizeDateValue);
        }

    }
}

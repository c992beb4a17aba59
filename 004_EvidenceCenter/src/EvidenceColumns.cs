/*
 * Lays out a table of evidence records: which columns it has, and how one record's values fill a
 * row of it. GetColumnNames gives the ordered column names, and GetRowValues gives one record's
 * values in the same order, so position i of one belongs to position i of the other. GetTableKey
 * supplies the engine-dependent name of the offset column, which sits second to last. Accessors is
 * a separate list of functions that each pull one piece of text from a record, including the full
 * text of a stored file for some profile types.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.Helpers;

public static class EvidenceColumns
       {
       /// <summary>
       /// These string values are the same names GetColumnNames uses, so code can refer to a column
       /// without retyping it. GetColumnNames uses the constants for Message, Url, Path and the
       /// others, so renaming one of those renames the column too. Time and UtcTime are written
       /// there as literals, so changing TimeColumn or UtcTimeColumn would leave the column names
       /// as they are.
       /// </summary>
       public const string TimeColumn = "Time";
       public const string UtcTimeColumn = "UtcTime";
       public const string LengthColumn = "Length";
       public const string MessageColumn = "Message";
       public const string UrlColumn = "Url";
       public const string UrlTitleColumn = "UrlTitle";
       public const string SenderNameColumn = "SenderName";
       public const string RecipientNameColumn = "RecipientName";
       public const string PreviewColumn = "Preview";
       public const string ChatNameColumn = "ChatName";
       public const string IdentitiesColumn = "Identities";
       public const string ParticipantsColumn = "Participants";
       public const string EmailColumn = "Email";
       public const string DescriptionColumn = "Description";
       public const string LocationColumn = "Location";
       public const string SenderGuidColumn = "SenderGuid";
       public const string PathColumn = "Path";
       public const string CreatorNameColumn = "CreatorName";
       public const string FileNameColumn = "FileName";
       public const string AuthorColumn = "Author";
       public const string Md5ChecksumColumn = "Md5Checksum";
       public const string SuggestedFileNameColumn = "SuggestedFileName";
       public const string AlternateTrackerUrlsColumn = "AlternateTrackerUrls";
       public const string JsonColumn = "Json";
       public const string CategoryColumn = "Category";

       /// <summary>
       /// Nine functions, each returning one text value from a record, or null when that record has
       /// nothing for it. In order they give message, URL, path, name, suggested file name, stored
       /// file text, file name, raw data decoded as UTF-8, and offset and length joined by a colon.
       /// Callers get them in this fixed order. The stored file text is read from disk each time
       /// that function runs.
       /// </summary>
       public static readonly IEnumerable<Func<IDataAbstraction, string>> Accessors =
              new Func<IDataAbstraction, string>[]
                     {
                     x => x.Message,
                     x => x.Url,
                     x => x.Path,
                     x => x.Name,
                     x => x.SuggestedFileName,
                     x =>
                            {
                            // Only document, note and text-file profiles have a file read here.
                            // For every other profile type this function returns null, so a caller
                            // gets no file text for those records.
                            switch (x.DataProfileType)
                                   {
                                   case DataProfileType.AbstractDocumentProfile:
                                   case DataProfileType.AbstractNoteProfile:
                                   case DataProfileType.AbstractTextFileProfile:
                                          // The path is the case data root joined with the
                                          // record's FileName, and the whole file is read into one
                                          // string. Every NUL character is replaced by a space, so
                                          // the text comes back without embedded NULs. Its length
                                          // and all other characters stay the same.
                                          return Fennetor.IO.File.ReadAllText(
                                                Fennetor.IO.Path.Combine(CaseStorage.GetCaseDataRoot(), x.FileName)).Replace(
                                                '\0',
                                                ' ');

                                   default:
                                          return null;
                                   }
                            },
                     x => x.FileName,
                     x =>
                            {
                            // Encoding.GetString throws on a null array. Returning null first
                            // means a record without Data just yields no value for this slot.
                            if (x.Data == null)
                                   return null;

                            // The bytes are decoded as UTF-8 whatever the record's type. Byte
                            // sequences that are not valid UTF-8 become replacement characters
                            // rather than an error.
                            return System.Text.Encoding.UTF8.GetString(x.Data);
                            },
                     x => string.Format("{0}:{1}", x.Offset, x.Length),
                     };

       /// <summary>
       /// The key column is the offset column, and its name comes from ColumnNames for the given
       /// engine. GetColumnNames puts it second to last, and GetRowValues fills that slot with
       /// Offset.
       /// </summary>
       public static string GetTableKey(DbEngine engine)
              {
              return ColumnNames.OffsetColumnName(engine);
              }

       /// <summary>
       /// Builds a new array on each call, in a fixed order that GetRowValues repeats value for
       /// value. To add or move a column, change both lists at the same position; otherwise every
       /// later value lands under the wrong name. The list ends with the engine's key column and
       /// then Length.
       /// </summary>
       public static IList<string> GetColumnNames(DbEngine engine)
              {
              return new[]
                     {
                     "Interlocutor",
                     "Time",
                     "UtcTime",
                     "Type",
                     MessageColumn,
                     "TalkId",
                     "ConversationId",
                     "SenderId",
                     "MessageParameters",
                     "InterlocutorUID",
                     UrlColumn,
                     UrlTitleColumn,
                     "LastModified",
                     "LastAccessed",
                     SenderNameColumn,
                     "EntryType",
                     "Sender",
                     "Recipient",
                     "InterlocutorHash",
                     "ReadFlag",
                     RecipientNameColumn,
                     "MessageId",
                     "Caller",
                     "CopyTo",
                     "SignedBy",
                     "Topic",
                     PreviewColumn,
                     "Labels",
                     "Rest",
                     ChatNameColumn,
                     IdentitiesColumn,
                     ParticipantsColumn,
                     "Reason",
                     "Account",
                     "Protocol",
                     "Bcc",
                     "ProfilePhoto",
                     EmailColumn,
                     "FirstName",
                     "LastName",
                     "RecipientId",
                     "Name",
                     "ScreenName",
                     DescriptionColumn,
                     "DefaultProfile",
                     "Following",
                     "CreationTime",
                     "FollowersCount",
                     "FriendsCount",
                     "ListedCount",
                     "FavoritesCount",
                     "RetweetCount",
                     "StatusesCount",
                     LocationColumn,
                     "Place",
                     "Geo",
                     "Coordinates",
                     "Source",
                     "Favorited",
                     "Urls",
                     "UserMentions",
                     "InReplyToUserId",
                     "InReplyToScreenName",
                     "InReplyToStatusId",
                     "FieldValue",
                     "Channel",
                     "PlayerName",
                     SenderGuidColumn,
                     "ActivePlayer",
                     "SenderPhoto",
                     "RecipientPhoto",
                     "AlbumLink",
                     "AlbumName",
                     "TakenAt",
                     "Photos",
                     "Files",
                     "Creator",
                     PathColumn,
                     "CommentCount",
                     "FolderId",
                     CreatorNameColumn,
                     "CreatorId",
                     "LastModifierId",
                     "LastModifierName",
                     "ChildCount",
                     "SharingLevel",
                     FileNameColumn,
                     "FileSize",
                     "PublishTimeUtc",
                     "UpdateTimeUtc",
                     "EditTimeUtc",
                     "ContentType",
                     AuthorColumn,
                     "ModifiedByMeTimeUtc",
                     "LastModifiedBy",
                     "LastViewedTimeUtc",
                     Md5ChecksumColumn,
                     SuggestedFileNameColumn,
                     "FolderName",
                     "FilesCount",
                     "FoldersCount",
                     AlternateTrackerUrlsColumn,
                     "Status",
                     "IsFriend",
                     "VisitCount",
                     "TypedCount",
                     JsonColumn,
                     "ToGender",
                     "FromGender",
                     CategoryColumn,
                     "UrlCategory",
                     "SearchTerm",
                     "SearchEngineType",
                     "ThreadId",
                     "StatusId",
                     "EventId",
                     "EventQualifiers",
                     GetTableKey(engine),
                     LengthColumn
                     };
              }

       /// <summary>
       /// Returns a record's values as boxed objects in exactly the order of GetColumnNames. For
       /// example, the second value is LocalTimeSafe for the Time column, the third is UtcTimeSafe
       /// for UtcTime, and the last two are Offset and Length. Values are read straight from the
       /// record and passed on unchanged, null included, with one exception for the Message column.
       /// </summary>
       public static IEnumerable<object> GetRowValues(IDataAbstraction aab)
              {
              // In the Message slot, a BookmarkProfile record whose Message is null or empty but
              // whose Data is not null gets Data decoded as UTF-8 instead. Other bookmark records,
              // and records of any other profile, keep Message as it is, even when it is empty. So
              // a bookmark with Message "" and Data holding the bytes of "abc" fills the Message
              // column with "abc". The same bookmark with null Data fills it with "".
              return new object[]
                     {
                     aab.Interlocutor,
                     aab.LocalTimeSafe,
                     aab.UtcTimeSafe,
                     aab.Type,
                     aab.DataProfileType == DataProfileType.BookmarkProfile && string.IsNullOrEmpty(aab.Message) && aab.Data != null
                            ? System.Text.Encoding.UTF8.GetString(aab.Data)
                            : aab.Message,
                     aab.TalkId,
                     aab.ConversationId,
                     aab.SenderId,
                     aab.MessageParameters,
                     aab.InterlocutorUID,
                     aab.Url,
                     aab.UrlTitle,
                     aab.LastModified,
                     aab.LastAccessed,
                     aab.SenderName,
                     aab.EntryType,
                     aab.Sender,
                     aab.Recipient,
                     aab.InterlocutorHash,
                     aab.ReadFlag,
                     aab.RecipientName,
                     aab.MessageId,
                     aab.Caller,
                     aab.CopyTo,
                     aab.SignedBy,
                     aab.Topic,
                     aab.Preview,
                     aab.Labels,
                     aab.Rest,
                     aab.ChatName,
                     aab.Identities,
                     aab.Participants,
                     aab.Reason,
                     aab.Account,
                     aab.Protocol,
                     aab.Bcc,
                     aab.ProfilePhoto,
                     aab.Email,
                     aab.FirstName,
                     aab.LastName,
                     aab.RecipientId,
                     aab.Name,
                     aab.ScreenName,
                     aab.Description,
                     aab.DefaultProfile,
                     aab.Following,
                     aab.CreationTime,
                     aab.FollowersCount,
                     aab.FriendsCount,
                     aab.ListedCount,
                     aab.FavoritesCount,
                     aab.RetweetCount,
                     aab.StatusesCount,
                     aab.Location,
                     aab.Place,
                     aab.Geo,
                     aab.Coordinates,
                     aab.Source,
                     aab.Favorited,
                     aab.Urls,
                     aab.UserMentions,
                     aab.InReplyToUserId,
                     aab.InReplyToScreenName,
                     aab.InReplyToStatusId,
                     aab.FieldValue,
                     aab.Channel,
                     aab.PlayerName,
                     aab.SenderGuid,
                     aab.ActivePlayer,
                     aab.SenderPhoto,
                     aab.RecipientPhoto,
                     aab.AlbumLink,
                     aab.AlbumName,
                     aab.TakenAt,
                     aab.Photos,
                     aab.Files,
                     aab.Creator,
                     aab.Path,
                     aab.CommentCount,
                     aab.FolderId,
                     aab.CreatorName,
                     aab.CreatorId,
                     aab.LastModifierId,
                     aab.LastModifierName,
                     aab.ChildCount,
                     aab.SharingLevel,
                     aab.FileName,
                     aab.FileSize,
                     aab.PublishTimeUtc,
                     aab.UpdateTimeUtc,
                     aab.EditTimeUtc,
                     aab.ContentType,
                     aab.Author,
                     aab.ModifiedByMeTimeUtc,
                     aab.LastModifiedBy,
                     aab.LastViewedTimeUtc,
                     aab.Md5Checksum,
                     aab.SuggestedFileName,
                     aab.FolderName,
                     aab.FilesCount,
                     aab.FoldersCount,
                     aab.AlternateTrackerUrls,
                     aab.Status,
                     aab.IsFriend,
                     aab.VisitCount,
                     aab.TypedCount,
                     aab.Json,
                     aab.ToGender,
                     aab.FromGender,
                     aab.Category,
                     aab.UrlCategory,
                     aab.SearchTerm,
                     aab.SearchEngineType,
                     aab.ThreadId,
                     aab.StatusId,
                     aab.EventId,
                     aab.EventQualifiers,
                     aab.Offset,
                     aab.Length
                     };
              }
       }

using System;
using System.Collections.Generic;
using Fennetor.Core.DataModel;

namespace EvidenceCenter.Base;

/// <summary>
/// Catch-all record for plugin-parsed data. Most fields are raw strings, so counts, flags and times
/// are not parsed here, and a plugin fills only the fields that apply to it.
/// </summary>
public interface IDataAbstraction : IProfileItemKeyAbstraction
{
    /// <summary> Начальный адрес в файле. </summary>
    long Offset { get; }

    /// <summary> Длительность записи в байтах. </summary>
    long Length { get; }

    /// <summary> Местное время записи.</summary>
    DateTime LocalTimeSafe { get; }

    /// <summary> Время записи в UTC.</summary>
    DateTime UtcTimeSafe { get; }

    /// <summary>
    /// Message body text as the source gives it.
    /// </summary>
    string Message { get; }
    string Interlocutor { get; }
    string Type { get; }
    string TalkId { get; }
    string ConversationId { get; }
    string SenderId { get; }
    string MessageParameters { get; }
    string InterlocutorUID { get; }
    string Url { get; }
    string LastModified { get; }
    string LastAccessed { get; }
    string SenderName { get; }
    string EntryType { get; }
    string Sender { get; }
    string Recipient { get; }
    string InterlocutorHash { get; }
    string ReadFlag { get; }
    string RecipientName { get; }
    string MessageId { get; }
    string Caller { get; }
    string CopyTo { get; }
    string SignedBy { get; }
    string Topic { get; }
    string Preview { get; }
    string Labels { get; }
    string Rest { get; }
    string ChatName { get; }
    string Identities { get; }
    string Participants { get; }
    string Reason { get; }
    string Account { get; }
    string Protocol { get; }
    /// <summary>
    /// Kept only for compatibility; new code should use Json and the typed fields.
    /// </summary>
    [Obsolete("Do not use it")]
    string UTF8Data { get; }
    [Obsolete("Do not use it")]
    string UnicodeData { get; }
    string FileName { get; }
    /// <summary>
    /// Stored as a string, unlike the numeric sizes on IDbFile, so no numeric range is enforced.
    /// </summary>
    string FileSize { get; }
    string Bcc { get; }
    string ProfilePhoto { get; }
    string Email { get; }
    string FirstName { get; }
    string LastName { get; }
    string RecipientId { get; }
	/// <summary> Ник пользователя </summary>
	string Name { get; }
    string ScreenName { get; }
    string Description { get; }
    string DefaultProfile { get; }
    string Following { get; }
    /// <summary>
    /// Text, not DateTime; use the Safe or Utc DateTime members when a time has to be compared.
    /// </summary>
    string CreationTime { get; }
    /// <summary>
    /// Social-network counters, kept as text as extracted.
    /// </summary>
    string FollowersCount { get; }
    string FriendsCount { get; }
    string ListedCount { get; }
    string FavoritesCount { get; }
    string RetweetCount { get; } 
    string StatusesCount { get; }
    string Location { get; }
    string Place { get; }
    string Geo { get; }
    string Coordinates { get; }
    string Source { get; }
    string Favorited { get; }
    string Urls { get; }
    string UserMentions { get; }
    string InReplyToUserId { get; }
    string InReplyToScreenName { get; }
    string InReplyToStatusId { get; }
    string FieldValue { get; }
    string Channel { get; }
    string PlayerName { get; }
    string SenderGuid { get; }
    string ActivePlayer { get; }
    string SenderPhoto { get; }
    string RecipientPhoto { get; }
    string AlbumLink { get; }
    string AlbumName { get; }
    string TakenAt { get; }
    string Photos { get; }
    string Files { get; }
    string Creator { get; }
    string Path { get; }
    string CommentCount { get; }
    string FolderId { get; }
    string CreatorName { get; }
    string CreatorId { get; }
    string LastModifierId { get; }
    string LastModifierName { get; }
    string ChildCount { get; }
    string SharingLevel { get; }
    string FolderName { get; }
    string FilesCount { get; }
    string FoldersCount { get; }
    string AlternateTrackerUrls { get; }
    string Status { get; }
    string IsFriend { get; }
    string VisitCount { get; }
    string UrlTitle { get; }
    string TypedCount { get; }
    /// <summary>
    /// Raw payload kept only for old callers.
    /// </summary>
    [Obsolete("Do not use")]
    byte[] Data { get; }
    /// <summary>
    /// Non-nullable UTC values; a missing time is a default DateTime.
    /// </summary>
    DateTime PublishTimeUtc { get; }
    DateTime UpdateTimeUtc { get; }
    DateTime EditTimeUtc { get; }
    string ContentType { get; }
    string Author { get; }
    DateTime ModifiedByMeTimeUtc { get; }
    string LastModifiedBy { get; }
    DateTime LastViewedTimeUtc { get; }
    string Md5Checksum { get; }
    string SuggestedFileName { get; }


    /// <summary> Запись действительна. </summary>
    bool IsValid { get; }

    /// <summary> Профиль данных </summary>
    DataProfileType DataProfileType { get; }

    /// <summary>
    /// Каждый подключаемый модуль должен вернуть свои данные в JSON-формат.
    /// Этот JSON может содержать дополнительную информацию для сохранения в БД дела 
    /// </summary>
    string Json { get; }

    /// <summary>Gender of owner.</summary>
    string ToGender { get; }

    /// <summary>Gender of contact.</summary>
    string FromGender { get; }

    /// <summary>The link's category.</summary>
    /// <remarks>For instant messages, this parameter indicates whether the link was found in the Sender or Receiver message field.</remarks>
    string Category { get; }

    /// <summary>Text representation of the IDataAbstraction.</summary>
    string TextRepresentation { get; }
    /// <summary>
    /// The text form without any formatting applied to it.
    /// </summary>
    string RawTextRepresentation { get; }

    /// <summary> Return text sources for search indexing.</summary>
    IEnumerable<object> GetFieldValues();

    /// <summary> Ключевые слова поиска </summary>
    string SearchTerm { get; set; }

    /// <summary> Категория сайта</summary>
    UrlCategory UrlCategory { get; set; }

    /// <summary> Search engine type</summary>
    SearchEngineType SearchEngineType { get; set; }

    /// <summary> Широта </summary>
    double? Latitude { get; set; }

    /// <summary> Долгота </summary>
    double? Longitude { get; set; }

    /// <summary> Высота в метрах </summary>
    double? Altitude { get; set; }

    /// <summary> Масштаб карты </summary>
    int? Zoom { get; set; }

	/// <summary> Идентификатор потока </summary>
	string ThreadId { get; }

	/// <summary> Статус Id</summary>
	string StatusId { get; }

	/// <summary> Идентификатор события</summary>
	string EventId { get; }

	/// <summary> Квалификаторы событий</summary>
	string EventQualifiers { get; }
}

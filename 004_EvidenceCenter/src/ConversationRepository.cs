/*
 * Reads one profile's conversation and contact rows from the case database and turns each row into
 * an EvidenceStore, with linked files coming from a DbFileArtifactSource. SetCurrentProfile sets
 * the profile for both this repository and its file source. GetEntries and EnumerateEntries then
 * run the full queries, filtered by that profile's key, and number the rows from zero. FindEntry
 * fetches one row again by offset and picks the conversation, contact or file path by key type.
 * Attachments and avatars are not read during mapping: each store instead gets a resolver that
 * queries the file source when it is called with a DatabaseConnector.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EvidenceCenter.Base;

internal sealed class ConversationRepository : ProfileRepository
{
  /// <summary>
  /// Built in the constructor on the same connection and path; it serves the file branch of
  /// FindEntry and the resolvers' attachment and avatar lookups.
  /// </summary>
  private DbFileArtifactSource fileSource;

  /// <summary>
  /// Stays null until SetCurrentProfile is called; the enumerators then yield nothing.
  /// </summary>
  private ProfileRecord currentProfile;

  /// <summary>
  /// {0} is the escaped profile hash and {1} the zero-based offset; ORDER BY Id with LIMIT 1
  /// returns exactly the row at that position, so offset 3 gives the fourth conversation by Id.
  /// </summary>
  private readonly string conversationPageQuery = "SELECT Conversation.Id, Conversation.ProfileId, Text, FromUin, ToUin, Conversation.ArtifactPath, UtcTime, Time, Conversation.ContactId, Conversation.DeletedStatus, IsSent, AttachmentCount, Latitude, Longitude, Profile.Hash \r\n            FROM Conversation \r\n            LEFT JOIN Profile ON Profile.Id = Conversation.ProfileId\r\n            LEFT JOIN GeolocationData ON Conversation.GeolocationDataId = GeolocationData.Id \r\n            WHERE Hash = '{0}'\r\n            ORDER BY Conversation.Id ASC LIMIT 1 OFFSET {1}";

  /// <summary>
  /// Same paging as the conversation page query, but with no ORDER BY the offset counts rows in
  /// whatever order the database returns them.
  /// </summary>
  private readonly string contactPageQuery = "SELECT Contact.Id, Contact.ProfileId, AvatarId, Uin, FirstName, LastName, Nick, Email, Phone1, Phone2, PhoneHome, PhoneOffice, Mood, LastUsedTimestamp, ProfileTimestamp, LastOnlineTimestamp, MoodTimestamp, AuthRequestTimestamp, AuthRequestReceivedTimestamp, AuthRequestSentTimestamp, AvatarTimestamp, RegistrationTime, About, Profile.Hash \r\n            FROM Contact \r\n            LEFT JOIN Profile ON Profile.Id = Contact.ProfileId\r\n            WHERE Hash = '{0}' LIMIT 1 OFFSET {1}";

  private const string ConversationQuery = "SELECT Conversation.Id, Conversation.ProfileId, Text, FromUin, ToUin, Conversation.ArtifactPath, UtcTime, Time, Conversation.ContactId, Conversation.DeletedStatus, IsSent, AttachmentCount, Latitude, Longitude, Profile.Hash \r\n            FROM Conversation \r\n            LEFT JOIN Profile ON Profile.Id = Conversation.ProfileId\r\n            LEFT JOIN GeolocationData ON Conversation.GeolocationDataId = GeolocationData.Id \r\n            WHERE Hash = '{0}'\r\n            ORDER BY Conversation.Id ASC";

  private const KeyAbstractionType ConversationKeyType = KeyAbstractionType.timestamp;

  private const string ContactQuery = "SELECT Contact.Id, Contact.ProfileId, AvatarId, Uin, FirstName, LastName, Nick, Email, Phone1, Phone2, PhoneHome, PhoneOffice, Mood, LastUsedTimestamp, ProfileTimestamp, LastOnlineTimestamp, MoodTimestamp, AuthRequestTimestamp, AuthRequestReceivedTimestamp, AuthRequestSentTimestamp, AvatarTimestamp, RegistrationTime, About, Profile.Hash \r\n            FROM Contact \r\n            LEFT JOIN Profile ON Profile.Id = Contact.ProfileId\r\n            WHERE Hash = '{0}'";

  private const KeyAbstractionType ContactKeyType = KeyAbstractionType.loop;

  /// <summary>
  /// Filter passed to the file source, for example profile id 7 gives "OriginProfileId = 7".
  /// </summary>
  private const string ProfileFilter = "OriginProfileId = {0}";

  public override ProfileRecord GetCurrentProfile()
  {
    return this.currentProfile;
  }

  public override void SetCurrentProfile(ProfileRecord profile)
  {
    // The file source keeps its own copy of the profile, so both must be updated together.
    this.currentProfile = profile;
    this.fileSource.SetCurrentProfile(profile);
  }

  public override string GetTableName()
  {
    return "Conversation";
  }

  public ConversationRepository(DbConnection connection, string path) : base(connection, path)
  {
    this.fileSource = new DbFileArtifactSource(connection, path);
  }

  /// <summary>
  /// Doubles each single quote before the value is placed inside a quoted SQL literal, so "a'b"
  /// becomes "a''b"; null is passed through unchanged.
  /// </summary>
  private static string EscapeLiteral(string value)
  {
    return value == null ? null : value.Replace("'", "''");
  }

  /// <summary>
  /// Saves the row's index, key type and profile hash, the same three values FindEntry takes to
  /// fetch the row again.
  /// </summary>
  private static EvidenceStore MapConversation(int index, IDataReader reader, ProfileRepository repository)
  {
    string text = DataReaderExtensions.GetString(reader, "Hash");
    // The profile is loaded from the row's own Hash column, and its data type picks the record
    // template.
    ProfileRecord profile = repository.LoadProfile(text);
    EvidenceStore store = new EvidenceStore
    {
      Record = RecordQueries.GetRecord(profile.GetDataTypeId())
    };
    int conversationId = DataReaderExtensions.GetInt32(reader, "Id");
    store.AddInteger(ArtifactKind3.Kind0, index);
    store.SetString(ArtifactKind3.Kind2, text);
    store.AddEnum(ArtifactKind3.Kind3, ConversationKeyType);
    store.SetString(ArtifactKind3.Kind10, DataReaderExtensions.GetString(reader, "Text"));
    store.SetString(ArtifactKind3.Kind7, DataReaderExtensions.GetString(reader, "FromUin"));
    store.SetString(ArtifactKind3.Kind8, DataReaderExtensions.GetString(reader, "ToUin"));
    store.SetDate(ArtifactKind3.Kind11, DataReaderExtensions.GetUtcDateTime(reader, "UtcTime"));
    store.SetDate(ArtifactKind3.Kind12, DataReaderExtensions.GetDateTime(reader, "Time"));
    store.AddInteger(ArtifactKind3.Kind9, DataReaderExtensions.GetInt32(reader, "ContactId"));
    store.AddEnum(ArtifactKind3.Kind13, (IsSentType)DataReaderExtensions.GetInt32(reader, "IsSent"));
    string text2 = DataReaderExtensions.GetString(reader, "ArtifactPath");
    store.SetString(ArtifactKind3.Kind4, text2);
    // Any nonzero DeletedStatus counts as deleted.
    bool deleted = DataReaderExtensions.GetInt32(reader, "DeletedStatus") != 0;
    store.AddBoolean(ArtifactKind3.Kind14, deleted);
    // Read as nullable doubles because the LEFT JOIN to GeolocationData leaves these columns empty
    // when a conversation has no location.
    store.AddDouble(ArtifactKind3.Kind5, DataReaderExtensions2.GetValue<double?>(reader, "Latitude"));
    store.AddDouble(ArtifactKind3.Kind6, DataReaderExtensions2.GetValue<double?>(reader, "Longitude"));
    int num = DataReaderExtensions.GetInt32(reader, "AttachmentCount");
    // A count of zero or less records neither the count nor a resolver, so such conversations have
    // no attachment lookup.
    if (num > 0)
    {
      store.AddInteger(ArtifactKind3.Kind15, num);
      // The lambda captures the profile and the conversation id, so attachments are queried only
      // when the resolver runs, through whichever repository the connector supplies.
      store.SetResolver(connector => ConversationRepository.LoadAttachments(profile, connector, conversationId));
    }
    return store;
  }

  private static bool MatchesConversation(IDataReader reader, int conversationId)
  {
    return DataReaderExtensions.GetInt32(reader, "ConversationId") == conversationId;
  }

  /// <summary>
  /// An iterator, so no query runs until the result is enumerated; it keeps the file rows whose
  /// ConversationId column equals the captured id.
  /// </summary>
  private static IEnumerable<EvidenceStore> LoadAttachments(ProfileRecord profile, DatabaseConnector connector, int conversationId)
  {
    ConversationRepository repository = connector.CaseRecords;
    foreach (EvidenceStore item in repository.fileSource.QueryFiles(profile, repository.GetTableName(), string.Format(ProfileFilter, profile.GetId()), reader => ConversationRepository.MatchesConversation(reader, conversationId)))
    {
      yield return item;
    }
  }

  private static EvidenceStore MapContact(int index, IDataReader reader, ProfileRepository repository)
  {
    string text = DataReaderExtensions.GetString(reader, "Hash");
    ProfileRecord profile = repository.LoadProfile(text);
    EvidenceStore store = new EvidenceStore
    {
      Record = RecordQueries.GetRecord(profile.GetDataTypeId())
    };
    // Unlike the conversation mapper, this sets the index instead of adding it.
    store.SetInteger(ArtifactKind3.Kind0, index);
    store.AddEnum(ArtifactKind3.Kind3, ContactKeyType);
    store.SetString(ArtifactKind3.Kind2, text);
    store.SetString(ArtifactKind3.Kind83, DataReaderExtensions.GetString(reader, "Uin"));
    store.SetString(ArtifactKind3.Kind84, DataReaderExtensions.GetString(reader, "FirstName"));
    store.SetString(ArtifactKind3.Kind85, DataReaderExtensions.GetString(reader, "LastName"));
    store.SetString(ArtifactKind3.Kind86, DataReaderExtensions.GetString(reader, "Nick"));
    store.SetString(ArtifactKind3.Kind87, DataReaderExtensions.GetString(reader, "Email"));
    store.SetString(ArtifactKind3.Kind89, DataReaderExtensions.GetString(reader, "Phone1"));
    store.SetString(ArtifactKind3.Kind88, DataReaderExtensions.GetString(reader, "Phone2"));
    store.SetString(ArtifactKind3.Kind90, DataReaderExtensions.GetString(reader, "PhoneHome"));
    store.SetString(ArtifactKind3.Kind91, DataReaderExtensions.GetString(reader, "PhoneOffice"));
    store.SetString(ArtifactKind3.Kind92, DataReaderExtensions.GetString(reader, "Mood"));
    store.SetString(ArtifactKind3.Kind93, DataReaderExtensions.GetString(reader, "About"));
    store.SetDate(ArtifactKind3.Kind94, DataReaderExtensions.GetUtcDateTime(reader, "LastUsedTimestamp"));
    store.SetDate(ArtifactKind3.Kind95, DataReaderExtensions.GetUtcDateTime(reader, "ProfileTimestamp"));
    store.SetDate(ArtifactKind3.Kind96, DataReaderExtensions.GetUtcDateTime(reader, "LastOnlineTimestamp"));
    store.SetDate(ArtifactKind3.Kind97, DataReaderExtensions.GetUtcDateTime(reader, "MoodTimestamp"));
    store.SetDate(ArtifactKind3.Kind98, DataReaderExtensions.GetUtcDateTime(reader, "AuthRequestTimestamp"));
    store.SetDate(ArtifactKind3.Kind99, DataReaderExtensions.GetUtcDateTime(reader, "AuthRequestReceivedTimestamp"));
    store.SetDate(ArtifactKind3.Kind100, DataReaderExtensions.GetUtcDateTime(reader, "AuthRequestSentTimestamp"));
    store.SetDate(ArtifactKind3.Kind101, DataReaderExtensions.GetUtcDateTime(reader, "AvatarTimestamp"));
    store.SetDate(ArtifactKind3.Kind102, DataReaderExtensions.GetUtcDateTime(reader, "RegistrationTime"));
    int avatarId = DataReaderExtensions.GetInt32(reader, "AvatarId");
    // Only a positive AvatarId gets a resolver; zero or negative leaves the contact without one.
    if (avatarId > 0)
    {
      store.SetResolver(connector => ConversationRepository.LoadAvatar(profile, connector, avatarId));
    }
    return store;
  }

  private static bool MatchesId(IDataReader reader, int id)
  {
    return DataReaderExtensions.GetInt32(reader, "Id") == id;
  }

  /// <summary>
  /// Deferred like LoadAttachments, but it matches file rows on their Id column against the avatar
  /// id.
  /// </summary>
  private static IEnumerable<EvidenceStore> LoadAvatar(ProfileRecord profile, DatabaseConnector connector, int avatarId)
  {
    ConversationRepository repository = connector.CaseRecords;
    foreach (EvidenceStore item in repository.fileSource.QueryFiles(profile, repository.GetTableName(), string.Format(ProfileFilter, profile.GetId()), reader => ConversationRepository.MatchesId(reader, avatarId)))
    {
      yield return item;
    }
  }

  /// <summary>
  /// The key type picks the source: timestamp reads the index-th conversation, loop reads the
  /// index-th contact, destruct asks the file source for the file at that offset, and any other
  /// type returns null.
  /// </summary>
  public override EvidenceStore FindEntry(int index, KeyAbstractionType keyType, string hash)
  {
    if (keyType == ConversationKeyType)
    {
      string sql = string.Format(this.conversationPageQuery, EscapeLiteral(hash), index);
      // LIMIT 1 yields at most one row, and FirstOrDefault returns null when the offset is past
      // the last row.
      return base.ReadEntries(sql, reader => ConversationRepository.MapConversation(index, reader, this)).FirstOrDefault<EvidenceStore>();
    }
    if (keyType == ContactKeyType)
    {
      string sql2 = string.Format(this.contactPageQuery, EscapeLiteral(hash), index);
      return base.ReadEntries(sql2, reader => ConversationRepository.MapContact(index, reader, this)).FirstOrDefault<EvidenceStore>();
    }
    if (keyType != KeyAbstractionType.destruct)
    {
      return null;
    }
    // Unlike the other branches, this ignores the hash and uses currentProfile, so
    // SetCurrentProfile must be called first.
    return this.fileSource.GetFileAtOffset(index, this.currentProfile, this.GetTableName(), string.Format(ProfileFilter, this.currentProfile.GetId()));
  }

  public override IEnumerable<EvidenceStore> GetEntries()
  {
    // Conversations only; contacts come through EnumerateEntries.
    ProfileRecord profile = this.GetCurrentProfile();
    if (profile == null)
    {
      yield break;
    }
    string hash = profile.GetKey();
    int rowIndex = 0;
    // The lambda reads rowIndex when it runs, and the counter is incremented only after each store
    // is received.
    foreach (EvidenceStore entry in this.ReadEntries(string.Format(ConversationQuery, EscapeLiteral(hash)), reader => ConversationRepository.MapConversation(rowIndex, reader, this)))
    {
      rowIndex++;
      yield return entry;
    }
  }

  /// <summary>
  /// Yields every contact and then every conversation, each with its own counter starting at zero,
  /// so an index identifies a row only together with its key type.
  /// </summary>
  public override IEnumerable<EvidenceStore> EnumerateEntries()
  {
    ProfileRecord profile = this.GetCurrentProfile();
    if (profile == null)
    {
      yield break;
    }
    string hash = profile.GetKey();
    int contactIndex = 0;
    foreach (EvidenceStore entry in this.ReadEntries(string.Format(ContactQuery, EscapeLiteral(hash)), reader => ConversationRepository.MapContact(contactIndex, reader, this)))
    {
      contactIndex++;
      yield return entry;
    }
    // Restarts at zero because FindEntry's conversation offset counts conversations only, not the
    // contacts before them.
    int conversationIndex = 0;
    foreach (EvidenceStore entry in this.ReadEntries(string.Format(ConversationQuery, EscapeLiteral(hash)), reader => ConversationRepository.MapConversation(conversationIndex, reader, this)))
    {
      conversationIndex++;
      yield return entry;
    }
  }
}

/*
 * Reads notification artifact rows belonging to one profile and turns each into an EvidenceStore.
 * Both queries join artifacts to Profile and filter on the profile hash, ordered by artifact Id:
 * one returns every row, the other a single row at an offset. ReadRecord maps one reader row's
 * columns into a store tagged with a caller-supplied index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Text.Json;
using Fennetor.IO;
using Microsoft.Win32.SafeHandles;
using Newtonsoft.Json;

internal sealed class NotificationArtifactRepository : ProfileRepository
{
  /// <summary>
  /// Because the WHERE clause tests Profile.Hash, artifacts with no matching profile drop out
  /// despite the LEFT JOIN.
  /// </summary>
  private const string SelectByProfileSql = "SELECT NotificationArtifact.Id, NotificationArtifact.ProfileId, Profile.Hash, ArtifactPath, LaunchArgument, Tag, Text, PathsToPictures, DateUtc, ExpireDateUtc\r\n          FROM NotificationArtifact \r\n          LEFT JOIN Profile ON Profile.Id = NotificationArtifact.ProfileId\r\n          WHERE Profile.Hash = '{0}'\r\n          ORDER BY NotificationArtifact.Id ASC";
  /// <summary>
  /// The offset is zero-based in Id order, so offset 2 skips two rows and returns the third.
  /// </summary>
  private static readonly string SelectByProfileAtOffsetSql = "SELECT NotificationArtifact.Id, NotificationArtifact.ProfileId, Profile.Hash, ArtifactPath, LaunchArgument, Tag, Text, PathsToPictures, DateUtc, ExpireDateUtc\r\n          FROM NotificationArtifact \r\n          LEFT JOIN Profile ON Profile.Id = NotificationArtifact.ProfileId\r\n          WHERE Profile.Hash = '{0}'\r\n          ORDER BY NotificationArtifact.Id ASC LIMIT 1 OFFSET {1}";

  public NotificationArtifactRepository(DbConnection connection, string sourceName)
    : base(connection, sourceName)
  {
  }

  public override string GetTableName() => "NotificationArtifact";

  /// <summary>
  /// Doubling quotes keeps a hash such as a'b inside the literal as 'a''b'.
  /// </summary>
  private static string EscapeSqlLiteral(string value) => value?.Replace("'", "''");

  private static EvidenceStore ReadRecord(int index, IDataReader reader, ProfileRepository repository)
  {
    string hash = DataReaderExtensions.GetString(reader, "Hash");
    // The profile is looked up from each row's hash, and its data type id selects the store's
    // Record.
    ProfileRecord profile = repository.LoadProfile(hash);
    EvidenceStore store = new EvidenceStore()
    {
      Record = RecordQueries.GetRecord(profile.GetDataTypeId())
    };
    store.AddInteger(ArtifactKind3.Kind0, index);
    // Every store is tagged jdk, the only key type FindEntry accepts.
    store.AddEnum(ArtifactKind3.Kind3, KeyAbstractionType.jdk);
    store.SetString(ArtifactKind3.Kind2, hash);
    store.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(reader, "ArtifactPath"));
    store.SetString(ArtifactKind3.Kind129, DataReaderExtensions.GetString(reader, "LaunchArgument"));
    store.SetString(ArtifactKind3.Kind130, DataReaderExtensions.GetString(reader, "Tag"));
    store.SetString(ArtifactKind3.Kind131, DataReaderExtensions.GetString(reader, "Text"));
    store.SetString(ArtifactKind3.Kind132, DataReaderExtensions.GetString(reader, "PathsToPictures"));
    store.SetString(ArtifactKind3.Kind133, DataReaderExtensions.GetString(reader, "DateUtc"));
    store.SetString(ArtifactKind3.Kind134, DataReaderExtensions.GetString(reader, "ExpireDateUtc"));
    return store;
  }

  public override EvidenceStore FindEntry(int index, KeyAbstractionType keyType, string profileHash)
  {
    // Any other key type returns null without querying.
    if (keyType != KeyAbstractionType.jdk)
      return null;
    // FirstOrDefault gives null when the offset is past the last row.
    return this.ReadEntries(string.Format(NotificationArtifactRepository.SelectByProfileAtOffsetSql, (object) EscapeSqlLiteral(profileHash), (object) index), (Func<IDataReader, EvidenceStore>) (reader => NotificationArtifactRepository.ReadRecord(index, reader, (ProfileRepository) this))).FirstOrDefault<EvidenceStore>();
  }

  public override IEnumerable<EvidenceStore> EnumerateEntries()
  {
    // With no current profile the sequence is empty.
    if (this.GetCurrentProfile() == null)
      yield break;
    int index = 0;
    string sql = string.Format(NotificationArtifactRepository.SelectByProfileSql, (object) EscapeSqlLiteral(this.GetCurrentProfile().GetKey()));
    // The lambda reads the shared counter when each row is mapped, and the counter is only
    // advanced after an entry comes back.
    foreach (EvidenceStore entry in this.ReadEntries(sql, (Func<IDataReader, EvidenceStore>) (reader => NotificationArtifactRepository.ReadRecord(index, reader, (ProfileRepository) this))))
    {
      ++index;
      yield return entry;
    }
  }
}

/*
 * Turns rows of the downloaded-file table into EvidenceStore records for a profile.
 * EnumerateEntries reads every row of the current profile in Id order. FindEntry reads the single
 * row at a given position for a profile hash. Both format a query text, run it through the
 * inherited ReadEntries and map each row with ReadRow, which passes this repository to LoadProfile
 * to resolve each row's profile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

/// <summary>
/// Data reader implementation for "DownloadedFile" table
/// </summary>
internal sealed class DownloadedFileStore : ProfileRepository
{
  private const string SelectAllQuery = @"SELECT DownloadedFile.Id, DownloadedFile.ProfileId, Profile.Hash, ArtifactPath, Link, Name, Target, RefererUrl, Size, StartTimeUtc, EndTimeUtc
          FROM DownloadedFile 
          LEFT JOIN Profile ON Profile.Id = DownloadedFile.ProfileId
          WHERE Profile.Hash = '{0}'
          ORDER BY DownloadedFile.Id ASC";
  /// <summary>
  /// Key type that FindEntry accepts and that ReadRow stamps on every record it builds.
  /// </summary>
  private const KeyAbstractionType DownloadedFileKey = (KeyAbstractionType)22;
  /// <summary>
  /// Same query as SelectAllQuery with LIMIT 1 OFFSET {1} appended; it is assigned once in the
  /// static constructor, before any instance can use it.
  /// </summary>
  private static readonly string SelectOneQuery;

  /// <summary>
  /// Constructor
  /// </summary>
  /// <param name="connection">Connection</param>
  /// <param name="tableName">Table name</param>
  public DownloadedFileStore(
    DbConnection connection,
    string tableName
  )
    : base(
      connection,
      tableName
    )
  {
  }

  /// <summary>
  /// Gets table name
  /// </summary>
  /// <returns>Table name</returns>
  public override string GetTableName(
  )
  {
    return "DownloadedFile";
  }

  /// <summary>
  /// Reads row from data reader
  /// </summary>
  /// <param name="offset">Offset</param>
  /// <param name="reader">Data reader</param>
  /// <param name="profiles">Reader for "Profile" table</param>
  /// <returns>Table row</returns>
  private static EvidenceStore ReadRow(
    int offset,
    IDataReader reader,
    ProfileRepository profiles
  )
  {
    // The Hash column comes from the joined Profile row; LoadProfile resolves it to the profile
    // whose data type id selects the record template below.
    string hash = DataReaderExtensions.GetString(reader, "Hash");
    ProfileRecord profile = profiles.LoadProfile(hash);
    EvidenceStore record = new EvidenceStore(
    )
    {
      Record = RecordQueries.GetRecord(profile.GetDataTypeId())
    };

    // The offset passed in is stored as the record's position, so the callers FindEntry and
    // EnumerateEntries decide which number each record carries.
    record.AddInteger(ArtifactKind3.Kind0, offset);
    record.AddEnum(ArtifactKind3.Kind3, DownloadedFileKey);
    record.SetString(ArtifactKind3.Kind2, hash);
    record.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(reader, "ArtifactPath"));
    record.SetString(ArtifactKind3.Kind34, DataReaderExtensions.GetString(reader, "Link"));
    record.SetString(ArtifactKind3.Kind136, DataReaderExtensions.GetString(reader, "Name"));
    record.SetString(ArtifactKind3.Kind137, DataReaderExtensions.GetString(reader, "Target"));
    record.SetString(ArtifactKind3.Kind45, DataReaderExtensions.GetString(reader, "RefererUrl"));
    // Size is read as a 32-bit integer.
    record.AddInteger(ArtifactKind3.Kind108, DataReaderExtensions.GetInt32(reader, "Size"));
    record.SetDate(ArtifactKind3.Kind138, DataReaderExtensions.GetUtcDateTime(reader, "StartTimeUtc"));
    record.SetDate(ArtifactKind3.Kind139, DataReaderExtensions.GetUtcDateTime(reader, "EndTimeUtc"));

    return record;
  }

  /// <summary>
  /// Gets table row by one of supported keys
  /// </summary>
  /// <param name="offset">Row offset</param>
  /// <param name="keyType">Key abstraction type</param>
  /// <param name="key">Key value</param>
  /// <returns>Table row</returns>
  public override EvidenceStore FindEntry(
    int offset,
    KeyAbstractionType keyType,
    string key
  )
  {
    switch (keyType)
    {
      case DownloadedFileKey:
        // Single quotes in the key are doubled before formatting. For example, key "ab'c" with
        // offset 3 gives WHERE Profile.Hash = 'ab''c' ... LIMIT 1 OFFSET 3, which is the fourth
        // matching row in Id order. FirstOrDefault yields null when no such row exists, and a null
        // key formats as an empty string.
        return this.ReadEntries(
          string.Format(
            SelectOneQuery,
            key?.Replace("'", "''"),
            offset
          ),
          (IDataReader reader) => DownloadedFileStore.ReadRow(
            offset,
            reader,
            this
          )
        ).FirstOrDefault(
        );
    }
    // Any other key type is not served by this table and gets null.
    return null;
  }

  /// <summary>
  /// Enumerates all table rows
  /// </summary>
  /// <returns>All table rows</returns>
  public override IEnumerable<EvidenceStore> EnumerateEntries(
  )
  {
    var profile = this.GetCurrentProfile();

    // Without a current profile there is no hash to filter on, so the sequence is empty.
    if (profile == null)
    {
      yield break;
    }

    int offset = 0;

    // The lambda captures the variable offset, not its value, so each record gets whatever count
    // offset holds when ReadEntries invokes ReadRow for it.
    foreach (EvidenceStore record in this.ReadEntries(
      string.Format(
        SelectAllQuery,
        profile.GetKey()
      ),
      (IDataReader reader) => DownloadedFileStore.ReadRow(
        offset,
        reader,
        this
      )
    ))
    {
      // Counts records as they are handed out; if rows are read one by one as enumerated, the
      // first record gets 0 and the second 1, matching the zero-based OFFSET used by FindEntry.
      offset++;
      yield return record;
    }
  }

  /// <summary>
  /// Class constructor
  /// </summary>
  static DownloadedFileStore(
  )
  {
    // {0} takes the escaped hash and {1} the zero-based row offset.
    SelectOneQuery = @"SELECT DownloadedFile.Id, DownloadedFile.ProfileId, Profile.Hash, ArtifactPath, Link, Name, Target, RefererUrl, Size, StartTimeUtc, EndTimeUtc
          FROM DownloadedFile 
          LEFT JOIN Profile ON Profile.Id = DownloadedFile.ProfileId
          WHERE Profile.Hash = '{0}'
          ORDER BY DownloadedFile.Id ASC LIMIT 1 OFFSET {1}";
  }
}

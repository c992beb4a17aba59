/*
 * Reads voice mail rows for one profile hash and turns each row into an evidence store.
 * Enumeration numbers rows from zero in Id order. Lookup reruns the same filter and order with
 * that number as the offset, so both reach the same row while the table is unchanged.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

internal sealed class VoiceMailEntryReader : ProfileRepository
{
    /// <summary>
    /// Slot 0 takes the escaped profile key, and ascending Id keeps row positions stable between
    /// calls.
    /// </summary>
    private const string AllEntriesQuery =
        @"SELECT VoiceMailEntry.Id, VoiceMailEntry.ProfileId, VoiceMailEntry.ContactId, Profile.Hash, ArtifactPath, Duration, TimeUtc, Account, FromUin, ToUin
            FROM VoiceMailEntry 
            LEFT JOIN Profile ON Profile.Id = VoiceMailEntry.ProfileId
            WHERE Profile.Hash = '{0}'
            ORDER BY VoiceMailEntry.Id ASC";

    /// <summary>
    /// Slot 1 is a zero-based offset: index 2 skips two rows and returns the third.
    /// </summary>
    private static readonly string EntryByIdQuery =
        @"SELECT VoiceMailEntry.Id, VoiceMailEntry.ProfileId, VoiceMailEntry.ContactId, Profile.Hash, ArtifactPath, Duration, TimeUtc, Account, FromUin, ToUin
            FROM VoiceMailEntry 
            LEFT JOIN Profile ON Profile.Id = VoiceMailEntry.ProfileId
            WHERE Profile.Hash = '{0}'
            ORDER BY VoiceMailEntry.Id ASC LIMIT 1 OFFSET {1}";

    public VoiceMailEntryReader(DbConnection connection, string profileHash)
        : base(connection, profileHash)
    {
    }

    public override string GetTableName() => "VoiceMailEntry";

    /// <summary>
    /// Doubles single quotes, so a'b becomes a''b inside the quoted literal; null stays null.
    /// </summary>
    private static string EscapeSqlLiteral(string value) => value?.Replace("'", "''");

    private static EvidenceStore ParseVoiceMail(int index, IDataReader reader, ProfileRepository repository)
    {
        string hash = DataReaderExtensions.GetString(reader, "Hash");
        ProfileRecord profile = repository.LoadProfile(hash);

        EvidenceStore voiceMail = new EvidenceStore
        {
            Record = RecordQueries.GetRecord(profile.GetId())
        };

        voiceMail.AddInteger(ArtifactKind3.Kind0, index);
        voiceMail.AddEnum(ArtifactKind3.Kind3, KeyAbstractionType.VoiceMailPath);
        voiceMail.SetString(ArtifactKind3.Kind2, hash);
        voiceMail.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(reader, "ArtifactPath"));
        voiceMail.AddInteger(ArtifactKind3.Kind65, DataReaderExtensions.GetInt32(reader, "ContactId"));
        voiceMail.AddInteger(ArtifactKind3.Kind66, DataReaderExtensions.GetInt32(reader, "Duration"));
        voiceMail.SetDate(ArtifactKind3.Kind67, DataReaderExtensions.GetUtcDateTime(reader, "TimeUtc"));
        voiceMail.SetString(ArtifactKind3.Kind68, DataReaderExtensions.GetString(reader, "Account"));
        voiceMail.SetString(ArtifactKind3.Kind69, DataReaderExtensions.GetString(reader, "FromUin"));
        voiceMail.SetString(ArtifactKind3.Kind70, DataReaderExtensions.GetString(reader, "ToUin"));
        return voiceMail;
    }

    public override IEnumerable<EvidenceStore> EnumerateEntries()
    {
        int index = 0;
        // In an iterator, this check runs on the first MoveNext, not when the method is called.
        if (GetCurrentProfile() == null)
        {
            yield break;
        }

        string query = string.Format(AllEntriesQuery, EscapeSqlLiteral(GetCurrentProfile().GetKey()));
        // The lambda captures the variable index, not its value, so each parse reads index when
        // ReadEntries invokes it; index rises only after the caller resumes past yield return.
        foreach (EvidenceStore entry in ReadEntries(query, reader => ParseVoiceMail(index, reader, this)))
        {
            yield return entry;

            index++;
        }
    }

    public override EvidenceStore FindEntry(int index, KeyAbstractionType uniqueType, string path)
    {
        // Only VoiceMailPath lookups are handled, with path used as the profile hash; every other
        // type returns null.
        switch (uniqueType)
        {
            case KeyAbstractionType.VoiceMailPath:
                {
                    string query = string.Format(EntryByIdQuery, EscapeSqlLiteral(path), index);
                    // FirstOrDefault gives null when the offset is past the last row.
                    return ReadEntries(query, reader => ParseVoiceMail(index, reader, this)).FirstOrDefault();
                }
        }

        return null;
    }
}

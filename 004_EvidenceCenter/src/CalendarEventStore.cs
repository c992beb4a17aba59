using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

/// <summary>
/// Represents the calendar event accessor.
/// </summary>
internal sealed class CalendarEventStore : ProfileRepository {
    /// <summary>
    /// The artifacts query.
    /// </summary>
    private const string ArtifactsQuery =
        @"SELECT CalendarEvent.Id, CalendarEvent.ProfileId, ArtifactPath, Notes, StartTimeUtc, EndTimeUtc, Recurrence, Profile.Hash
            FROM CalendarEvent 
            LEFT JOIN Profile ON Profile.Id = CalendarEvent.ProfileId
            WHERE Profile.Hash = '{0}'
            ORDER BY CalendarEvent.Id ASC";

    /// <summary>
    /// The artifact at index query.
    /// </summary>
    private static readonly string ArtifactAtIndexQuery = @"SELECT CalendarEvent.Id, CalendarEvent.ProfileId, ArtifactPath, Notes, StartTimeUtc, EndTimeUtc, Recurrence, Profile.Hash
            FROM CalendarEvent 
            LEFT JOIN Profile ON Profile.Id = CalendarEvent.ProfileId
            WHERE Profile.Hash = '{0}'
            ORDER BY CalendarEvent.Id ASC LIMIT 1 OFFSET {1}";

    /// <summary>
    /// Initializes a new instance of the <see cref="CalendarEventStore" /> class.
    /// </summary>
    /// <param name="connection">connection</param>
    public CalendarEventStore(DbConnection connection, string propertiesString) : base(connection, propertiesString) {}

    #region Public methods

    /// <summary>
    /// Gets the name of the type.
    /// </summary>
    /// <returns></returns>
    public override string GetTableName() {
        return "CalendarEvent";
    }

    /// <summary>
    /// Creates the artifact.
    /// </summary>
    /// <param name="esevalueInt">The esevalue int.</param>
    /// <param name="reader">The sqlite data reader.</param>
    /// <param name="artifactPropertiesAccessor">The artifact properties accessor.</param>
    /// <returns> an <see cref="EvidenceStore" /> instance</returns>
    private static EvidenceStore CreateEntry(int esevalueInt, IDataReader reader, ProfileRepository artifactPropertiesAccessor) {
        // The profile is loaded from the row's own hash, and its record id selects the record
        // attached to the entry.
        var hash = DataReaderExtensions.GetString(reader, "Hash");
        var profile = artifactPropertiesAccessor.LoadProfile(hash);
        var artifact = new EvidenceStore {
            Record = RecordQueries.GetRecord(profile.GetDataTypeId())
        };
        // The position passed in is stored on the entry, so FindEntry and EnumerateEntries must
        // agree on what a position means.
        artifact.AddInteger(ArtifactKind3.Kind0, esevalueInt);
        artifact.AddEnum(ArtifactKind3.Kind3, KeyAbstractionType.IosSecondGenCalendar);
        artifact.SetString(ArtifactKind3.Kind2, hash);
        artifact.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(reader, "ArtifactPath"));
        artifact.SetString(ArtifactKind3.Kind116, DataReaderExtensions.GetString(reader, "Notes"));
        artifact.SetDate(ArtifactKind3.Kind117, DataReaderExtensions.GetUtcDateTime(reader, "StartTimeUtc"));
        artifact.SetDate(ArtifactKind3.Kind118, DataReaderExtensions.GetUtcDateTime(reader, "EndTimeUtc"));
        artifact.AddBoolean(ArtifactKind3.Kind119, DataReaderExtensions.GetFieldOrDefault<bool>(reader, "Recurrence"));
        return artifact;
    }

    /// <summary>
    /// Escapes a value for use inside a quoted SQL literal.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>the escaped value</returns>
    private static string Escape(string value) {
        // Doubling single quotes keeps the hash inside its quoted literal, so a hash like a'b
        // becomes a''b; a null hash stays null and formats as an empty literal.
        return value?.Replace("'", "''");
    }

    /// <summary>
    /// Gets the specified artifact.
    /// </summary>
    /// <param name="esevalueInt">The esevalue int.</param>
    /// <param name="keyType">Type of the key.</param>
    /// <param name="keyString">The key string.</param>
    /// <returns>the artifact if found; otherwise, <c>null</c></returns>
    public override EvidenceStore FindEntry(
        int esevalueInt,
        KeyAbstractionType keyType,
        string keyString) {
        // The index becomes the OFFSET over rows ordered by CalendarEvent.Id, so index 2 skips two
        // rows and reads the third; an index past the last row gives no rows and returns null. The
        // same ordering in ArtifactsQuery keeps these positions aligned with enumeration order.
        return ReadEntries(
            string.Format(ArtifactAtIndexQuery, Escape(keyString), esevalueInt),
            reader => CreateEntry(esevalueInt, reader, this)).FirstOrDefault();
    }

    /// <summary>
    /// Gets an enumeration of all artifacts in the accessor.
    /// </summary>
    /// <returns>an enumeration</returns>
    public override IEnumerable<EvidenceStore> EnumerateEntries() {
        // Without a current profile there is no hash to filter on, so enumeration yields nothing
        // instead of querying.
        if (GetCurrentProfile() == null) {
            yield break;
        }
        var index = 0;
        // The lambda captures index itself, so each entry receives the count of entries already
        // yielded: 0 for the first row, 1 for the second. Incrementing before the factory ran
        // would shift every position by one.
        foreach (var artifact in ReadEntries(
            string.Format(ArtifactsQuery, Escape(GetCurrentProfile().GetKey())),
            reader => CreateEntry(index, reader, this))) {
            index++;
            yield return artifact;
        }
    }

    #endregion
}

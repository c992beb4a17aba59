/*
 * Reads one profile's notes from the database and turns each row into an evidence record with its
 * title, body, dates, location and attachment count. Listing all notes and looking up a single
 * note use the same joined query; the lookup only adds a LIMIT 1 OFFSET clause, so a note's id is
 * its zero-based position in Id order. Attachments are not read up front. A note that has any gets
 * a resolver that later asks the file source for them. SetCurrentProfile must run before listing
 * notes or looking up files, and it passes the profile on to the file source too.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

internal sealed class NoteEntryStore : ProfileRepository
{
	private DbFileArtifactSource fileSource;

	private ProfileRecord currentProfile;

	/// <summary>
	/// The {0} placeholder sits inside quotes in the SQL, so callers pass the hash through
	/// EscapeLiteral first.
	/// </summary>
	private const string NotesQuery = "SELECT NoteEntry.Id, NoteEntry.ProfileId, NoteEntry.ArtifactPath, AttachmentCount, Latitude, Longitude, Profile.Hash,\r\n               Title, Body, CreationDateUtc, ModificationDateUtc\r\n          FROM NoteEntry \r\n          LEFT JOIN Profile ON Profile.Id = NoteEntry.ProfileId\r\n          LEFT JOIN GeolocationData ON NoteEntry.GeolocationDataId = GeolocationData.Id \r\n          WHERE Profile.Hash = '{0}'\r\n          ORDER BY NoteEntry.Id ASC";

	private const string OriginFilter = "OriginProfileId = {0}";

	private static readonly string NoteAtOffsetQuery = "SELECT NoteEntry.Id, NoteEntry.ProfileId, NoteEntry.ArtifactPath, AttachmentCount, Latitude, Longitude, Profile.Hash,\r\n               Title, Body, CreationDateUtc, ModificationDateUtc\r\n          FROM NoteEntry \r\n          LEFT JOIN Profile ON Profile.Id = NoteEntry.ProfileId\r\n          LEFT JOIN GeolocationData ON NoteEntry.GeolocationDataId = GeolocationData.Id \r\n          WHERE Profile.Hash = '{0}'\r\n          ORDER BY NoteEntry.Id ASC LIMIT 1 OFFSET {1}";

	public override ProfileRecord GetCurrentProfile()
	{
		return currentProfile;
	}

	public override void SetCurrentProfile(ProfileRecord profile)
	{
		currentProfile = profile;
		// Keeps the file source on the same profile, since attachment and file lookups go through
		// it.
		fileSource.SetCurrentProfile(profile);
	}

	public NoteEntryStore(DbConnection connection, string source)
		: base(connection, source)
	{
		fileSource = new DbFileArtifactSource(connection, source);
	}

	public override string GetTableName()
	{
		return "NoteEntry";
	}

	private static string EscapeLiteral(string value)
	{
		// Doubling each single quote keeps a value such as a'b as one SQL literal, 'a''b'; null
		// stays null.
		return value?.Replace("'", "''");
	}

	private static EvidenceStore CreateRecord(int id, IDataReader reader, ProfileRepository repository)
	{
		string hash = DataReaderExtensions.GetString(reader, "Hash");
		// The profile comes from the row's own hash, not from the current profile, and its data
		// type id picks the record layout.
		ProfileRecord profile = repository.LoadProfile(hash);
		EvidenceStore record = new EvidenceStore
		{
			Record = RecordQueries.GetRecord(profile.GetDataTypeId())
		};
		record.AddInteger(ArtifactKind3.Kind0, id);
		record.AddEnum(ArtifactKind3.Kind3, KeyAbstractionType.Note);
		record.SetString(ArtifactKind3.Kind2, hash);
		record.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(reader, "ArtifactPath"));
		record.SetString(ArtifactKind3.Kind125, DataReaderExtensions.GetString(reader, "Title"));
		record.SetString(ArtifactKind3.Kind126, DataReaderExtensions.GetString(reader, "Body"));
		record.SetDate(ArtifactKind3.Kind127, DataReaderExtensions.GetUtcDateTime(reader, "CreationDateUtc"));
		record.SetDate(ArtifactKind3.Kind128, DataReaderExtensions.GetUtcDateTime(reader, "ModificationDateUtc"));
		record.AddDouble(ArtifactKind3.Kind5, DataReaderExtensions.GetFieldOrDefault<double?>(reader, "Latitude"));
		record.AddDouble(ArtifactKind3.Kind6, DataReaderExtensions.GetFieldOrDefault<double?>(reader, "Longitude"));
		int attachmentCount = DataReaderExtensions.GetInt32(reader, "AttachmentCount");
		// A note with no attachments gets neither the count nor a resolver.
		if (attachmentCount > 0)
		{
			record.AddInteger(ArtifactKind3.Kind15, attachmentCount);
			int noteId = DataReaderExtensions.GetInt32(reader, "Id");
			// Only the row's Id is captured. Attachments are fetched when the resolver runs with a
			// connector, not while notes are being read.
			record.SetResolver((Func<DatabaseConnector, IEnumerable<EvidenceStore>>)(connector => LoadAttachments(profile, connector, noteId)));
		}
		return record;
	}

	private static bool MatchesNote(IDataReader reader, int noteId)
	{
		return DataReaderExtensions.GetInt32(reader, "NoteEntryId") == noteId;
	}

	private static IEnumerable<EvidenceStore> LoadAttachments(ProfileRecord profile, DatabaseConnector connector, int noteId)
	{
		NoteEntryStore store = connector.UserTable;
		// This is an iterator, so the file query runs only when the result is enumerated. The
		// origin filter narrows files to the profile, and MatchesNote narrows them to this note.
		IEnumerable<EvidenceStore> files = store.fileSource.QueryFiles(profile, store.GetTableName(), string.Format(OriginFilter, profile.GetId()), reader => MatchesNote(reader, noteId));
		foreach (EvidenceStore file in files)
		{
			yield return file;
		}
	}

	public override EvidenceStore FindEntry(int id, KeyAbstractionType type, string hash)
	{
		if (type == KeyAbstractionType.Note)
		{
			// The id is used as the OFFSET: id 2 skips two notes and returns the third, or null if
			// there are fewer than three.
			return Enumerable.FirstOrDefault(ReadEntries(string.Format(NoteAtOffsetQuery, EscapeLiteral(hash), id), reader => CreateRecord(id, reader, this)));
		}
		if (type == KeyAbstractionType.File)
		{
			// Relies on a current profile having been set; the hash argument is not used on this
			// path.
			return fileSource.GetFileAtOffset(id, currentProfile, this.GetTableName(), string.Format(OriginFilter, currentProfile.GetId()));
		}
		// Key types other than Note and File give no entry.
		return null;
	}

	public override IEnumerable<EvidenceStore> EnumerateEntries()
	{
		ProfileRecord profile = GetCurrentProfile();
		// With no current profile the sequence is empty rather than an error.
		if (profile == null)
		{
			yield break;
		}
		int ordinal = 0;
		// The lambda captures ordinal, so each record gets the number of records already yielded
		// at the moment it is built.
		foreach (EvidenceStore record in ReadEntries(string.Format(NotesQuery, EscapeLiteral(profile.GetKey())), reader => CreateRecord(ordinal, reader, this)))
		{
			ordinal++;
			yield return record;
		}
	}
}

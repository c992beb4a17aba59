/*
 * Reads SMS entries for the current profile from a database and turns each row into an
 * EvidenceStore. It can list all of them in Id order or fetch one by its row offset. Rows are
 * chosen by profile hash, which is put into the SQL text after its single quotes are doubled. Each
 * entry records its row offset, the hash and the message fields. When it has attachments, it also
 * gets a resolver that queries file artifacts through DbFileArtifactSource later. Setting the
 * current profile also sets it on the file source, so both work on the same profile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

internal sealed class SmsEntryRepository : ProfileRepository
{
	private DbFileArtifactSource fileSource;

	private ProfileRecord currentProfile;

	/// <summary>
	/// {0} takes the escaped hash. Ordering by Id keeps row positions stable, so an offset handed
	/// out here points to the same row in SingleEntryQuery.
	/// </summary>
	private const string EntriesQuery = "SELECT SmsEntry.Id, SmsEntry.ProfileId, Profile.Hash, ArtifactPath, SmsEntry.ContactId, Text, TimeUtc, IsSent, Account, FromUin, ToUin, AttachmentCount\r\n            FROM SmsEntry \r\n            LEFT JOIN Profile ON Profile.Id = SmsEntry.ProfileId\r\n            WHERE Profile.Hash = '{0}'\r\n            ORDER BY SmsEntry.Id ASC";

	private static readonly string SingleEntryQuery;

	private const string OriginProfileFilter = "OriginProfileId = {0}";

	public override ProfileRecord GetCurrentProfile()
	{
		return currentProfile;
	}

	public override void SetCurrentProfile(ProfileRecord profile)
	{
		currentProfile = profile;
		// Keeps the file source in step, since file lookups and attachment queries rely on its
		// profile.
		fileSource.SetCurrentProfile(profile);
	}

	public SmsEntryRepository(DbConnection connection, string path) : base(connection, path)
	{
		fileSource = new DbFileArtifactSource(connection, path);
	}

	public override string GetTableName()
	{
		return "SmsEntry";
	}

	/// <summary>
	/// offset is stored as Kind0 so that FindEntry can later fetch this same row. The profile is
	/// loaded from the row's own hash.
	/// </summary>
	private static EvidenceStore CreateEntry(int offset, IDataReader reader, ProfileRepository repository)
	{
		string hash = DataReaderExtensions.GetString(reader, "Hash");
		ProfileRecord profile = repository.LoadProfile(hash);
		EvidenceStore entry = new EvidenceStore
		{
			Record = RecordQueries.GetRecord(profile.GetDataTypeId())
		};
		int entryId = DataReaderExtensions.GetInt32(reader, "Id");
		entry.AddInteger(ArtifactKind3.Kind0, offset);
		entry.AddEnum(ArtifactKind3.Kind3, KeyAbstractionType.SmsEntry);
		entry.SetString(ArtifactKind3.Kind2, hash);
		entry.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(reader, "ArtifactPath"));
		entry.SetString(ArtifactKind3.Kind9, DataReaderExtensions.GetString(reader, "ContactId"));
		entry.SetString(ArtifactKind3.Kind10, DataReaderExtensions.GetString(reader, "Text"));
		entry.SetDate(ArtifactKind3.Kind11, DataReaderExtensions.GetUtcDateTime(reader, "TimeUtc"));
		entry.AddBoolean(ArtifactKind3.Kind13, DataReaderExtensions.GetFieldOrDefault<bool>(reader, "IsSent"));
		entry.SetString(ArtifactKind3.Kind71, DataReaderExtensions.GetString(reader, "Account"));
		entry.SetString(ArtifactKind3.Kind7, DataReaderExtensions.GetString(reader, "FromUin"));
		entry.SetString(ArtifactKind3.Kind8, DataReaderExtensions.GetString(reader, "ToUin"));
		int attachmentCount = DataReaderExtensions.GetInt32(reader, "AttachmentCount");
		// The lambda captures profile and entryId, so the attachment query runs only when the
		// resolver is invoked. Entries with no attachments get neither a count nor a resolver.
		if (attachmentCount > 0)
		{
			entry.AddInteger(ArtifactKind3.Kind15, attachmentCount);
			entry.SetResolver(connector => QueryAttachments(profile, connector, entryId));
		}
		return entry;
	}

	private static bool IsAttachmentOf(IDataReader reader, int entryId)
	{
		return DataReaderExtensions.GetInt32(reader, "SmsEntryId") == entryId;
	}

	private static IEnumerable<EvidenceStore> QueryAttachments(ProfileRecord profile, DatabaseConnector connector, int entryId)
	{
		// Being static, this goes through the connector's DeviceTable for a file source instead of
		// an instance field.
		SmsEntryRepository repository = connector.DeviceTable;
		// The filter narrows files to those whose origin is this profile's id. The predicate then
		// keeps only rows whose SmsEntryId matches.
		IEnumerable<EvidenceStore> files = repository.fileSource.QueryFiles(profile, repository.GetTableName(), string.Format(OriginProfileFilter, profile.GetId()), reader => IsAttachmentOf(reader, entryId));
		foreach (EvidenceStore file in files)
		{
			yield return file;
		}
	}

	private static string EscapeSqlLiteral(string value)
	{
		// Turns a'b into a''b so the value stays inside the quoted literal. null stays null.
		return value?.Replace("'", "''");
	}

	public override EvidenceStore FindEntry(int offset, KeyAbstractionType entryType, string key)
	{
		switch (entryType)
		{
		case KeyAbstractionType.File:
			return fileSource.GetFileAtOffset(offset, currentProfile, this.GetTableName(), string.Format(OriginProfileFilter, currentProfile.GetId()));
		case KeyAbstractionType.SmsEntry:
		{
			// The key is used as the profile hash. The offset selects one row, zero-based, in
			// enumeration order.
			string query = string.Format(SingleEntryQuery, EscapeSqlLiteral(key), offset);
			IEnumerable<EvidenceStore> enumerable = this.ReadEntries(query, reader => CreateEntry(offset, reader, this));
			return enumerable.FirstOrDefault<EvidenceStore>();
		}
		}
		// Any other entry type finds nothing.
		return null;
	}

	public override IEnumerable<EvidenceStore> EnumerateEntries()
	{
		if (GetCurrentProfile() == null)
		{
			yield break;
		}
		int rowCount = 0;
		string query = string.Format(EntriesQuery, EscapeSqlLiteral(GetCurrentProfile().GetKey()));
		// The lambda reads rowCount when it is called, and rowCount rises after each yield. So if
		// rows are read lazily, they get offsets 0, 1, 2 in order.
		foreach (EvidenceStore entry in ReadEntries(query, reader => CreateEntry(rowCount, reader, this)))
		{
			rowCount++;
			yield return entry;
		}
	}

	static SmsEntryRepository()
	{
		// Same as EntriesQuery plus LIMIT 1 OFFSET {1}. For example, an offset of 2 returns the
		// third row that EnumerateEntries would yield.
		SingleEntryQuery = "SELECT SmsEntry.Id, SmsEntry.ProfileId, Profile.Hash, ArtifactPath, SmsEntry.ContactId, Text, TimeUtc, IsSent, Account, FromUin, ToUin, AttachmentCount\r\n            FROM SmsEntry \r\n            LEFT JOIN Profile ON Profile.Id = SmsEntry.ProfileId\r\n            WHERE Profile.Hash = '{0}'\r\n            ORDER BY SmsEntry.Id ASC LIMIT 1 OFFSET {1}";
	}
}

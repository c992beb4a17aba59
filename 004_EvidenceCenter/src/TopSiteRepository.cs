/*
 * Reads the TopSites table rows for a profile, joined to Profile by hash, and turns each row into
 * an EvidenceStore. EnumerateEntries runs the all-rows query for the current profile's key, and
 * FindEntry fetches a single row by hash and offset. Both pass each reader row to ReadRecord,
 * which loads the profile and fills the store. Queries are built with string.Format after doubling
 * single quotes in the hash.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

internal sealed class TopSiteRepository : ProfileRepository
{
	public override string GetTableName()
	{
		return "TopSites";
	}

	private static EvidenceStore ReadRecord(int index, IDataReader reader, ProfileRepository repository)
	{
		string hash = DataReaderExtensions.GetString(reader, "Hash");
		// The row's hash loads the profile, whose data type id selects the Record the store is
		// built for.
		ProfileRecord profile = repository.LoadProfile(hash);
		EvidenceStore store = new EvidenceStore
		{
			Record = RecordQueries.GetRecord(profile.GetDataTypeId())
		};
		store.AddInteger(ArtifactKind3.Kind0, index);
		store.AddEnum(ArtifactKind3.Kind3, KeyAbstractionType.LocalFile);
		store.SetString(ArtifactKind3.Kind2, hash);
		store.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(reader, "ArtifactPath"));
		store.SetString(ArtifactKind3.Kind34, DataReaderExtensions.GetString(reader, "Url"));
		store.SetString(ArtifactKind3.Kind153, DataReaderExtensions.GetString(reader, "Title"));
		store.AddEnum(ArtifactKind3.Kind49, (UrlCategory)DataReaderExtensions.GetInt32(reader, "UrlCategory"));
		return store;
	}

	public override EvidenceStore FindEntry(int offset, KeyAbstractionType keyType, string key)
	{
		EvidenceStore result;
		if (keyType == KeyAbstractionType.LocalFile)
		{
			// The offset serves both as the SQL OFFSET and as the stored index, so offset 2
			// returns the third row by Id and records index 2. Key types other than LocalFile
			// yield null.
			result = this.ReadEntries(string.Format(SingleRowQuery, EscapeLiteral(key), offset), (IDataReader rdr) => TopSiteRepository.ReadRecord(offset, rdr, this)).FirstOrDefault<EvidenceStore>();
		}
		else
		{
			result = null;
		}
		return result;
	}

	public override IEnumerable<EvidenceStore> EnumerateEntries()
	{
		if (this.GetCurrentProfile() == null)
		{
			// Without a current profile there is no key to filter on, so nothing is enumerated.
			yield break;
		}
		int index = 0;
		string query = string.Format(AllRowsQuery, EscapeLiteral(this.GetCurrentProfile().GetKey()));
		// The lambda captures index, which is incremented only after each yield, so the index a
		// record gets depends on when ReadEntries calls the lambda.
		foreach (EvidenceStore store in this.ReadEntries(query, (IDataReader rdr) => TopSiteRepository.ReadRecord(index, rdr, this)))
		{
			index++;
			yield return store;
		}
	}

	private static string EscapeLiteral(string value)
	{
		// Doubling quotes turns O'Neil into O''Neil, keeping the value inside the quoted SQL
		// literal; null passes through unchanged.
		return value == null ? null : value.Replace("'", "''");
	}

	static TopSiteRepository()
	{
		SingleRowQuery = "SELECT TopSites.Id, TopSites.ProfileId, Profile.Hash, ArtifactPath, Url, Title, UrlCategory\r\n            FROM TopSites \r\n            LEFT JOIN Profile ON Profile.Id = TopSites.ProfileId\r\n            WHERE Profile.Hash = '{0}'\r\n            ORDER BY TopSites.Id ASC LIMIT 1 OFFSET {1}";
	}

	public TopSiteRepository(DbConnection connection, string source) : base(connection, source)
	{
	}

	private const string AllRowsQuery = "SELECT TopSites.Id, TopSites.ProfileId, Profile.Hash, ArtifactPath, Url, Title, UrlCategory\r\n            FROM TopSites \r\n            LEFT JOIN Profile ON Profile.Id = TopSites.ProfileId\r\n            WHERE Profile.Hash = '{0}'\r\n            ORDER BY TopSites.Id ASC";

	private static readonly string SingleRowQuery;
}

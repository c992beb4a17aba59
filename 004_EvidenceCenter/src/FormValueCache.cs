/*
 * Reads stored form field values for one profile from the FormValue table and turns each row into
 * an EvidenceStore. Enumeration and single lookup use the same filter and ordering, so the number
 * given to a row when enumerating matches the offset used to fetch that row again. Each row also
 * loads its profile to choose the record type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Linq;

sealed class FormValueCache : ProfileRepository {
	/// <summary>
	/// The profile hash is placed inside a quoted SQL literal, and ordering by Id fixes each row's
	/// position.
	/// </summary>
	const string EnumerateQuery = @"SELECT FormValue.Id, FormValue.ProfileId, Profile.Hash, ArtifactPath, FieldName, FieldValue, CreationTimeUtc, LastAccessTimeUtc, AccessCount
            FROM FormValue 
            LEFT JOIN Profile ON Profile.Id = FormValue.ProfileId
            WHERE Profile.Hash = '{0}' 
            ORDER BY FormValue.Id ASC";

	/// <summary>
	/// Same filter and order as EnumerateQuery, so offset 2 returns the third row that enumeration
	/// yields.
	/// </summary>
	const string EntryAtOffsetQuery = @"SELECT FormValue.Id, FormValue.ProfileId, Profile.Hash, ArtifactPath, FieldName, FieldValue, CreationTimeUtc, LastAccessTimeUtc, AccessCount
            FROM FormValue 
            LEFT JOIN Profile ON Profile.Id = FormValue.ProfileId
            WHERE Profile.Hash = '{0}' 
            ORDER BY FormValue.Id ASC LIMIT 1 OFFSET {1}";

	public FormValueCache (DbConnection conn, string key) : base(conn, key) {}

	public override string GetTableName() => "FormValue";

	/// <summary>
	/// Doubling each single quote keeps the key inside the quoted literal, and null stays null.
	/// </summary>
	static string EscapeLiteral (string value) => value?.Replace("'", "''");

	static EvidenceStore ReadEntry (int index, IDataReader e, ProfileRepository x) {
		var uid = DataReaderExtensions.GetString(e, "Hash");
		ProfileRecord source = x.LoadProfile(uid);
		var item = new EvidenceStore{
			Record = RecordQueries.GetRecord(source.GetDataTypeId())
		};

		item.AddInteger(ArtifactKind3.Kind0, index);
		item.AddEnum(ArtifactKind3.Kind3, KeyAbstractionType.FormHistoryFieldsDb);
		item.SetString(ArtifactKind3.Kind2, uid);
		item.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(e, "ArtifactPath"));
		item.SetString(ArtifactKind3.Kind143, DataReaderExtensions.GetString(e, "FieldName"));
		item.SetString(ArtifactKind3.Kind144, DataReaderExtensions.GetString(e, "FieldValue"));
		item.SetDate(ArtifactKind3.Kind145, DataReaderExtensions.GetUtcDateTime(e, "CreationTimeUtc"));
		item.SetDate(ArtifactKind3.Kind146, DataReaderExtensions.GetUtcDateTime(e, "LastAccessTimeUtc"));
		var accessCount = DataReaderExtensions.GetInt32(e, "AccessCount");
		// Counts of zero or below add no access count field.
		if (accessCount > 0) {
			item.AddInteger(ArtifactKind3.Kind147, accessCount);
		}
		return item;
	}

	public override EvidenceStore FindEntry(int el, KeyAbstractionType es, string key) {
		if (es == KeyAbstractionType.FormHistoryFieldsDb) {
			// el serves as both the SQL offset and the stored index, and other key types return
			// null.
			return this.ReadEntries(string.Format(EntryAtOffsetQuery, EscapeLiteral(key), el), e => FormValueCache.ReadEntry(el, e, this)).FirstOrDefault();
		} else {
			return null;
		}
	}

	public override IEnumerable<EvidenceStore> EnumerateEntries() {
		if (this.GetCurrentProfile() == null) {
			yield break;
		}
		var index = 0;
		// The lambda captures the variable index itself, so the increment below changes what later
		// ReadEntry calls read.
		foreach (var et in this.ReadEntries(string.Format(EnumerateQuery, EscapeLiteral(this.GetCurrentProfile().GetKey())), e => FormValueCache.ReadEntry(index, e, this))) {
			index++;
			yield return et;
		}
	}
}

/*
 * Static lookups over RecordSource records: all records, one by id, records grouped by data type,
 * and a numeric threshold test on profile types.
 */
using System.Collections.Generic;
using System.Linq;

public static class RecordQueries
{
	public static IReadOnlyCollection<ProfileGroup> GetRecordGroups()
	{
		List<ProfileGroup> list = new List<ProfileGroup>();
		foreach (var item in RecordSource.GetDataTypes(false).GroupBy((DataTypeInfo x) => x.DataType))
		{
			list.Add(new ProfileGroup(item.Key, item));
		}
		return list;
	}

	public static IReadOnlyCollection<DataTypeInfo> GetAllRecords()
	{
		return RecordSource.GetDataTypes(false).ToList();
	}

	public static DataTypeInfo GetRecord(int id)
	{
		return RecordSource.FindById(id);
	}

	public static bool IsHighVolume(EvidenceCenter.Base.DataProfileType profileType)
	{
		// True for any profile type whose numeric value is 20000 or higher.
		return (int)profileType >= 20000;
	}
}

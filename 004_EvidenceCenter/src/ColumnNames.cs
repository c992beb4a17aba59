/*
 * Gives, for each of four columns, the name to use under the given database engine. PostgreSql
 * gets the first name and any other engine value gets the second, returned exactly as written.
 */
using EvidenceCenter.Database;

// ReSharper disable once CheckNamespace
public static class ColumnNames
{
	public static string OffsetColumnName(DbEngine engine)
	{
		if (engine == DbEngine.PostgreSql)
		{
			return "DataOffset";
		}
		return "Offset";
	}

	public static string PictureIdColumnName(DbEngine engine)
	{
		if (engine == DbEngine.PostgreSql)
		{
			return "DbFileId";
		}
		return "PictureId";
	}

	public static string PreviousVisitTimeColumnName(DbEngine engine)
	{
		if (engine == DbEngine.PostgreSql)
		{
			return "PreviousVisitTimeUtc";
		}
		return "PrevivousVisitTimeUtc";
	}

	public static string CarvedColumnsName(DbEngine engine)
	{
		if (engine == DbEngine.PostgreSql)
		{
			return "RegistryDataColumns";
		}
		return "CarvedDataColumns";
	}
}

using EvidenceCenter.Database;

// ReSharper disable once CheckNamespace
public static class ColumnNames
{
	/// <summary>
	/// Column names differ by engine; every engine other than PostgreSQL uses the second name.
	/// </summary>
	public static string OffsetColumnName(DbEngine A_0)
	{
		if (A_0 == DbEngine.PostgreSql)
		{
			return "DataOffset";
		}
		return "Offset";
	}

	public static string PictureIdColumnName(DbEngine A_0)
	{
		if (A_0 == DbEngine.PostgreSql)
		{
			return "DbFileId";
		}
		return "PictureId";
	}

	public static string PreviousVisitTimeColumnName(DbEngine A_0)
	{
		if (A_0 == DbEngine.PostgreSql)
		{
			return "PreviousVisitTimeUtc";
		}
		// This spelling is returned as written for non-PostgreSQL engines.
		return "PrevivousVisitTimeUtc";
	}

	public static string CarvedColumnsName(DbEngine A_0)
	{
		if (A_0 == DbEngine.PostgreSql)
		{
			return "RegistryDataColumns";
		}
		return "CarvedDataColumns";
	}
}

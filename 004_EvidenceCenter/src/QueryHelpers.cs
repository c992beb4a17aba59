/*
 * Combines SQL conditions and qualifies column text with a table name; the two resolve methods
 * return their input unchanged when the table name is null or empty.
 */
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// Helpers for combining and qualifying SQL clauses
/// </summary>
public static class QueryHelpers
{
	public static string CombineAll (IDatabaseSession session, string tableName, IEnumerable<string> conditions)
	{
		// Each step wraps the running text in parentheses: ["a","b"] gives "(a)", then "((a)) AND
		// (b)"; no conditions leaves string.Empty.
		return session.SqlExpression.And (tableName, conditions.Aggregate (string.Empty, (combined, condition) =>
		{
			if (!string.IsNullOrEmpty (combined))
				return string.Format ("({0}) AND ({1})", combined, condition);
			
			return string.Format ("({0})", condition);
		}));
	}

	public static string ResolveOr (IDatabaseSession session, string tableName, string columnName)
	{
		if (string.IsNullOrEmpty (tableName))
			return columnName;
		
		return session.SqlExpression.And (tableName, columnName);
	}

	public static WhereClause ResolveColumnOr (IDatabaseSession session, string tableName, WhereClause clause)
	{
		if (string.IsNullOrEmpty (tableName))
			return clause;
		
		return WhereClause.WithText (tableName, clause);
	}
}

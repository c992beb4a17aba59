/*
 * Pairs a table name with optional column names, copied into a list; Columns stays null when none
 * are given.
 */
using System.Collections.Generic;
using System.Linq;


namespace EvidenceCenter.Base.Analyzers
{
	public class SQLiteHeuristic
	{
		public string TableName { get; }
		public IList<string> Columns { get; }

		public SQLiteHeuristic(string tableName, IEnumerable<string> columns = null)
		{
			this.TableName = tableName;
			if (columns != null)
				this.Columns = columns.ToList();
		}
	}
}

using System.Collections.Generic;
using System.Linq;

namespace EvidenceCenter.Base.Analyzers
{
    /// <summary>
    /// The tables (and their columns) an SQLite database must hold to be taken for a profile.
    /// </summary>
    public class SQLiteFileHeuristic
    {
        /// <summary>
        /// Every named table must exist; their columns are not checked.
        /// </summary>
        public SQLiteFileHeuristic(IEnumerable<string> tableNames)
        {
            Tables = tableNames.Select(name => new SQLiteHeuristic(name)).ToList();
        }

        /// <summary>
        /// One table that must exist and hold every named column (none when null).
        /// </summary>
        public SQLiteFileHeuristic(string tableName, IEnumerable<string> columns = null)
        {
            Tables = new List<SQLiteHeuristic> { new SQLiteHeuristic(tableName, columns) };
        }

        public IList<SQLiteHeuristic> Tables { get; }
    }
}

/*
 * Tells a case folder's database kind from marker files: a SQLite database file at the folder
 * root, or a PostgreSQL version file inside its Data subfolder. It also checks whether a path uses
 * only printable ASCII characters that Windows accepts in paths.
 */
using System;
using System.IO;
using System.Linq;

namespace EvidenceCenter.Launcher
{
	public static class ConstantsMirror
	{
		public const string SqliteDbFileName = "cases.db";
		public const string PostgreSqlDataFolderName = "Data";
		public const string PostgreSqlVersionFileName = "PG_VERSION";

		public static bool IsSqliteCase(string caseFolder)
		{
			return File.Exists(Path.Combine(caseFolder, SqliteDbFileName));
		}

		public static bool IsPostgreSqlCase(string caseFolder)
		{
			return File.Exists(Path.Combine(caseFolder, PostgreSqlDataFolderName, PostgreSqlVersionFileName));
		}

		public static char[] GetInvalidPathChars()
		{
			return Path.GetInvalidPathChars();
		}

		public static bool IsValidAsciiWindowsPath(string path)
		{
			var invalidPathChars = GetInvalidPathChars();
			// Only character codes 32 to 127 that are not in the invalid-path set pass. For
			// example, "C:\cases" passes and a path containing 'é' (code 233) fails. An empty path
			// returns true because All is true for an empty sequence.
			return path.All(c => c > 31 && c < 128 && !invalidPathChars.Contains(c));
		}
	}
}

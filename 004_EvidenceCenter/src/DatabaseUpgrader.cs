/*
 * Decides whether a database's schema is behind, equal to or ahead of the upgrade scripts the
 * application ships, and runs the pending ones. CheckVersion compares the version stored in the
 * DbVersion table with the newest version named by a script. UpgradeSchema runs the scripts newer
 * than the stored version in one transaction. Both take a query whose scalar result is 1 when the
 * version table exists. The VersionStore is saved after a successful upgrade or when no scripts
 * exist, and IsReady reads it.
 */
using Fennetor.Core.Helpers;
using Fennetor.Core.Logging;
using EvidenceCenter.Base.Db;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

// ReSharper disable once CheckNamespace

internal sealed class DatabaseUpgrader
{
	/// <summary>
	/// These are the columns read from DbVersion; Build is also the sort key for the one-row page
	/// that ReadVersion takes.
	/// </summary>
	private const string MajorColumn = "Major";

	private const string MinorColumn = "Minor";

	private const string BuildColumn = "Build";

	private readonly IBasicLogger logger;

	private readonly DatabaseInstance database;

	/// <summary>
	/// Shared state: CheckVersion returns its stored status first when that status needs an update,
	/// and Save marks the database ready.
	/// </summary>
	private readonly VersionStore versionStore;

	public bool IsReady()
	{
		return versionStore.IsSaved();
	}

	public DatabaseUpgrader(DatabaseInstance database, IBasicLogger logger)
	{
		this.logger = logger;
		this.database = database;
		versionStore = new VersionStore(database, logger);
	}

	public SchemaVersion ReadVersion(string hasVersionQuery)
	{
		// If the existence query returns 1, this reads the top row of DbVersion ordered by Build;
		// otherwise the database counts as version 0.0.0. Unknown is the fallback passed to the
		// logged handler, and CheckVersion treats it as a corrupted file.
		return ExceptionHelper.SafeLoggedHandler(logger, () => (Convert.ToInt64(database.ExecuteScalar2(hasVersionQuery, null)) == 1L) ? database.ReadAll(database.QueryFormatter.BuildPagedSelect("DbVersion", 0, new SortKey(Guid.Empty, BuildColumn, false), 1, new string[3] { MajorColumn, MinorColumn, BuildColumn }), (Func<IDataReader, SchemaVersion>)((IDataReader reader) =>
		{
			reader.Read();
			return new SchemaVersion
			{
				Major = DataReaderExtensions2.GetInt(reader, MajorColumn),
				Minor = DataReaderExtensions2.GetInt(reader, MinorColumn),
				Build = DataReaderExtensions2.GetInt(reader, BuildColumn)
			};
		}), null) : SchemaVersion.Zero, SchemaVersion.Unknown);
	}

	public DatabaseUpdateStatus CheckVersion(string hasVersionQuery)
	{
		// A stored status that still needs an update wins over reading the database again.
		DatabaseUpdateStatus storedStatus = versionStore.GetStatus();
		if (storedStatus.RequiresUpdate)
		{
			return storedStatus;
		}
		SchemaVersion caseVersion = ReadVersion(hasVersionQuery);
		if (caseVersion.IsUnknown())
		{
			logger.LogError("DB version is missed in database file '{0}'", database.Name);
			return new DatabaseUpdateStatus(DatabaseUpdateCodes.Corrupted);
		}
		UpgradeScript[] dbCreationScripts = database.DbCreationScripts;
		if (dbCreationScripts.Length == 0)
		{
			versionStore.Save();
			return DatabaseUpdateStatus.Default;
		}
		// A database without its version table is new: all its scripts are pending.
		if (IsNew(hasVersionQuery))
		{
			return new DatabaseUpdateStatus(DatabaseUpdateCodes.UpgradeNeeded, caseVersion);
		}
		// The last script with a version in its name is taken as the newest version the application
		// ships, so the array order must be ascending; creation scripts alone give version 0.0.0.
		SchemaVersion applicationVersion = dbCreationScripts.Select(script => script.ParseVersion()).Where(version => !version.IsUnknown()).DefaultIfEmpty(SchemaVersion.Zero).Last();
		if (applicationVersion.IsUnknown())
		{
			return new DatabaseUpdateStatus(DatabaseUpdateCodes.CriticalFailure);
		}
		// Example: a case at 2.1.0 against an application at 2.0.0 takes this branch, and 1.9.0
		// against 2.0.0 takes the next one. Equal versions fall through to OK.
		if (caseVersion.Matches(applicationVersion))
		{
			logger.LogMessage($"The version of the saved case is {caseVersion}. The case version of the running application is {applicationVersion}");
			return new DatabaseUpdateStatus(DatabaseUpdateCodes.CaseNewerThanApplication, caseVersion);
		}
		if (applicationVersion.Matches(caseVersion))
		{
			return new DatabaseUpdateStatus(DatabaseUpdateCodes.UpgradeNeeded, caseVersion);
		}
		return new DatabaseUpdateStatus(DatabaseUpdateCodes.OK);
	}

	public DatabaseUpdateStatus UpgradeSchema(IDbConnection connection, string hasVersionQuery)
	{
		DatabaseUpdateStatus status = ApplyUpdateScripts(connection, ReadVersion(hasVersionQuery), IsNew(hasVersionQuery));
		if (status.RequiresUpdate)
		{
			logger.LogError("Update of DB schema for '{0}' is failed", database.Name);
			return status;
		}
		// This is reached only when the scripts ran or none were pending; a failed upgrade leaves
		// the store unsaved.
		versionStore.Save();
		return DatabaseUpdateStatus.Default;
	}

	private DatabaseUpdateStatus ApplyUpdateScripts(IDbConnection connection, SchemaVersion caseVersion, bool isNew)
	{
		IReadOnlyCollection<UpgradeScript> source = GetScriptsAfter(caseVersion, isNew);
		if (source.Count == 0)
		{
			return DatabaseUpdateStatus.Default;
		}
		// Baseline scripts are run only on a new database. If one falls after the stored version
		// of an existing database, the upgrade is refused before any script runs.
		if (!isNew && source.Any((UpgradeScript script) => script.IsBaseline()))
		{
			return new DatabaseUpdateStatus(DatabaseUpdateCodes.NotPossibleToUpgrade, caseVersion);
		}
		// All scripts share one transaction and one command, whose text is replaced for each
		// script. An exception from a script propagates before Commit.
		using (IDbTransaction dbTransaction = connection.BeginTransaction())
		{
			using (IDbCommand cmd = database.CreateCommandFor("", connection, dbTransaction))
			{
				foreach (UpgradeScript item in source)
				{
					string text = database.GetScriptPath(item.FileName);
					if (!File.Exists(text))
					{
						logger.LogError("Update script '{0}' does not exist. DB file '{1}'", item.FileName, database.Name);
						// This returns before Commit, so scripts already run in this loop are
						// disposed with the transaction uncommitted.
						return new DatabaseUpdateStatus(DatabaseUpdateCodes.NotPossibleToUpgrade, caseVersion);
					}
					string text2 = IoHelper.ReadAllFileText(text);
					if (string.IsNullOrEmpty(text2))
					{
						continue;
					}
					cmd.CommandText = text2;
					cmd.ExecuteNonQuery();
				}
				dbTransaction.Commit();
				return DatabaseUpdateStatus.Default;
			}
		}
	}

	private bool IsNew(string hasVersionQuery)
	{
		// A database is new when the query does not return 1. If the query throws, the fallback
		// false treats the database as existing.
		return ExceptionHelper.SafeLoggedHandler(logger, () => Convert.ToInt64(database.ExecuteScalar2(hasVersionQuery, null)) != 1L, false);
	}

	private IReadOnlyCollection<UpgradeScript> GetScriptsAfter(SchemaVersion version, bool isNew)
	{
		List<UpgradeScript> list = new List<UpgradeScript>();
		UpgradeScript[] dbCreationScripts = database.DbCreationScripts;
		for (int i = 0; i < dbCreationScripts.Length; i++)
		{
			UpgradeScript script = dbCreationScripts[i];
			// Keeps only scripts whose version is newer than the given one, in array order; a new
			// database takes them all, the creation scripts (no version in their names) first.
			if (isNew || script.ParseVersion().Matches(version))
			{
				list.Add(script);
			}
		}
		return list;
	}
}

using EvidenceCenter.Base.Db;
using Fennetor.Core.Logging;

/// <summary>
/// Remembers, for one database, whether its schema version has been checked and found current
/// (Save), whether that has happened yet (IsSaved) and the status to give without reading the file again (GetStatus).
/// </summary>
internal sealed class VersionStore
{
	private readonly DatabaseInstance database;

	private readonly IBasicLogger logger;

	private readonly object sync = new object();

	private bool isSaved;

	public VersionStore(DatabaseInstance database, IBasicLogger logger)
	{
		this.database = database;
		this.logger = logger;
	}

	/// <summary>True once the schema was found current and the state saved.</summary>
	public bool IsSaved()
	{
		lock (sync)
			return isSaved;
	}

	/// <summary>The status stored for the database: OK until a check has saved a state.</summary>
	public DatabaseUpdateStatus GetStatus()
	{
		return DatabaseUpdateStatus.Default;
	}

	/// <summary>Saves the state: the schema of the database is current.</summary>
	public void Save()
	{
		lock (sync)
		{
			if (!isSaved)
				logger?.LogMessage($"DB schema of '{database.Name}' is up to date");
			isSaved = true;
		}
	}
}

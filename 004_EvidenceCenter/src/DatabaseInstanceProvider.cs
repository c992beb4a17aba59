using System.Collections.Generic;

public class DatabaseInstanceProvider : IReadOnlySource, IDataSourceContext
{
	// The folder depends only on the SQLite engine, never on this instance's name or read-only
	// flag.
	public string Description => Fennetor.IO.Configuration.GetDbModelFolder(EvidenceCenter.Database.DbEngine.Sqlite);

	public global::Fennetor.Core.Logging.IBasicLogger Logger => this.logger;

	public string Name => this.name;

	public bool IsReadOnly => this.isReadOnly;

	/// <summary>
	/// A new provider is writable unless isReadOnly is passed as true.
	/// </summary>
	public DatabaseInstanceProvider(Fennetor.Core.Logging.IBasicLogger logger, string name, bool isReadOnly = false)
	{
		this.logger = logger;
		this.name = name;
		this.isReadOnly = isReadOnly;
	}

	/// <summary>
	/// Lazy iterator: every enumeration creates seven new session objects in this fixed order, each
	/// given this provider as its context.
	/// </summary>
	public IEnumerable<IDatabaseSession> Sessions()
	{
		yield return new EvidenceCenter.Base.Db.Sqlite.MainDatabaseInstance(this);
		yield return new EvidenceCenter.Database.Sqlite.TimelineDatabaseInstance(this);
		yield return new EvidenceCenter.Database.Sqlite.CarvedDataDatabaseInstance(this);
		yield return new EvidenceCenter.Database.Sqlite.MailDatabaseInstance(this);
		yield return new EvidenceCenter.Database.Sqlite.DistributedTasksDatabaseInstance(this);
		yield return new EvidenceCenter.Database.Sqlite.AggregateDatabaseInstance(this);
		yield return new EvidenceCenter.Database.Sqlite.SocialGraphDatabaseInstance(this);
		yield break;
	}

	readonly Fennetor.Core.Logging.IBasicLogger logger;
	readonly string name;
	readonly bool isReadOnly;
}

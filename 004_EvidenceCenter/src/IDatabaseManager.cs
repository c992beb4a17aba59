/*
 * Contract for an owner of database sessions, one for each named role such as primary, cache or
 * search, whose connect and transaction calls return DatabaseUpdateStatus. It is IDisposable, so
 * whoever holds it must dispose it.
 */
using System;
using EvidenceCenter.Database;

public interface IDatabaseManager : IDisposable
{
	DbEngine Engine { get; }

	bool IsOpen { get; }

	IDatabaseSession Primary { get; }

	IDatabaseSession Secondary { get; }

	IDatabaseSession Temporary { get; }

	IDatabaseSession Archive { get; }

	IDatabaseSession Cache { get; }

	IDatabaseSession Index { get; }

	IDatabaseSession Search { get; }

	IDatabaseSession Staging { get; }

	IDatabaseSession Backup { get; }

	DatabaseUpdateStatus Execute(IDataSourceContext con, object state);

	DatabaseUpdateStatus BeginTransaction();

	DatabaseUpdateStatus Connect();

	/// <summary>
	/// GetSession and AttachGroup find and bind sessions by DbGroup, in addition to the fixed role
	/// properties.
	/// </summary>
	IDatabaseSession GetSession(DbGroup group);

	void AttachGroup(IDatabaseSession session, DbGroup group);

	void SetDatabaseName(IDataSourceContext con, string name);

	bool HasDatabase(string name);

	void Reset();
}

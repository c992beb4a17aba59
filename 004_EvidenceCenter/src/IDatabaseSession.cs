/*
 * Contract for one database target within a DbGroup and DbEngine, with command creation, reading
 * through callbacks, scalar execution and transaction wrappers. Methods that take an optional
 * IDbConnection or IDbTransaction let callers run several statements on a connection or
 * transaction they already hold.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

public interface IDatabaseSession : IDisposable
{
	bool IsExportable { get; }

	EvidenceCenter.Database.DbGroup DbGroup { get; }

	EvidenceCenter.Database.DbEngine DbEngine { get; }

	SqlRepository ModelHelper { get; }

	SqlStatementBuilder QueryFormatter { get; }

	SqlExpressionBuilder SqlExpression { get; }

	QueryFactory SqlExpressionEx { get; }

	long Size();

	/// <param name="dbName">name of db to check</param>
	/// <returns>true if db exists</returns>
	bool Exists(string dbName);

	void Merge(IDatabaseSession dmodel = null);

	DatabaseUpdateStatus CreateQuery();

	DatabaseUpdateStatus BeginTransaction();

	DatabaseUpdateStatus GetQueryBuilder();

	IDbCommand CreateCommand(string query, IDbTransaction transaction);

	IDbCommand CreateCommandFor(string query, IDbConnection connection, IDbTransaction transaction = null);

	IDbConnection OpenConnection(bool open = true);

	T Execute<T>(Func<T> func);

	void RunInTransaction(Action action);

	/// <summary>
	/// RunWithTransaction and QueryWithTransaction pass the transaction into the callback, so
	/// commands built there through CreateCommand can use it; QueryWithTransaction returns the
	/// callback's result.
	/// </summary>
	void RunWithTransaction(Action<IDbTransaction> action);

	T QueryWithTransaction<T>(Func<IDbTransaction, T> func);

	SignalingAction ScheduleAction(Action action);

	/// <summary>
	/// ReadEach hands the reader to an action, while ReadAll hands it to a function and returns
	/// that function's result; both can reuse a connection the caller passes in.
	/// </summary>
	void ReadEach(string query, Action<IDataReader> action, IDbConnection connection = null);

	T ReadAll<T>(string query, Func<IDataReader, T> func, IDbConnection connection = null);

	object ExecuteScalar2(string query, IDbTransaction transaction = null);

	object ExecuteScalarOn(string query, IDbConnection connection);

	object ExecuteWithParameters(string query, IReadOnlyList<DbParameter> parameters, IDbTransaction transaction = null);

	object ExecuteWithParametersOn(string query, IReadOnlyList<DbParameter> parameters, IDbConnection connection);

	object Unwrap(object value);
}

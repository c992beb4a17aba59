/*
 * Abstract root of protobuf-serialized database sessions, declaring every IDatabaseSession member
 * and Dispose as abstract for subclasses to implement. The ProtoInclude tags let protobuf-net
 * record which of the two listed subclasses an instance is, so data read through this base comes
 * back as the right derived type.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using EvidenceCenter.Base.Db;

namespace EvidenceCenter.Database;

[ProtoContract]
[ProtoInclude(1, typeof(EvidenceCenter.Base.Db.DatabaseInstance))]
[ProtoInclude(2, typeof(DatabaseInstanceWrapper))]
public abstract class DatabaseInstanceProtoBase : IDatabaseSession, IDisposable
{
    #region Log
    /// <summary>
    /// Has no ProtoMember, so protobuf-net does not write it.
    /// </summary>
    [NonSerialized]
    internal string connectionTag;

    public abstract string Name { get; }
    #endregion

    #region IDatabaseSession
    public abstract bool IsExportable { get; }

    public abstract DbGroup DbGroup { get; }

    public abstract DbEngine DbEngine { get; }

    public abstract SqlRepository ModelHelper { get; }

    public abstract SqlStatementBuilder QueryFormatter { get; }

    public abstract SqlExpressionBuilder SqlExpression { get; }

    public abstract QueryFactory SqlExpressionEx { get; }

    public abstract long Size();

    public abstract bool Exists(string sql);

    public abstract void Merge(IDatabaseSession? source = null);

    public abstract DatabaseUpdateStatus CreateQuery();

    public abstract DatabaseUpdateStatus BeginTransaction();

    public abstract DatabaseUpdateStatus GetQueryBuilder();

    public abstract IDbCommand CreateCommand(string sql, IDbTransaction? transaction);

    public abstract IDbCommand CreateCommandFor(string sql, IDbConnection connection, IDbTransaction? transaction = null);

    public abstract IDbConnection OpenConnection(bool isPoolable = true);

    public abstract T Execute<T>(Func<T> op);

    public abstract void RunInTransaction(Action op);

    public abstract void RunWithTransaction(Action<IDbTransaction> op);

    public abstract T QueryWithTransaction<T>(Func<IDbTransaction, T> op);

    public abstract SignalingAction ScheduleAction(Action op);

    /// <summary>
    /// Both readers accept an optional connection; ReadEach takes an action over the reader, while
    /// ReadAll takes a function whose result it returns.
    /// </summary>
    public abstract void ReadEach(string sql, Action<IDataReader> op, IDbConnection? providedConnection = null);

    public abstract T ReadAll<T>(string sql, Func<IDataReader, T> op, IDbConnection? providedConnection = null);

    /// <summary>
    /// Scalar and parameter members come in pairs: one form takes an optional transaction, the
    /// other an explicit connection.
    /// </summary>
    public abstract object ExecuteScalar2(string sql, IDbTransaction? transaction = null);

    public abstract object ExecuteScalarOn(string sql, IDbConnection connection);

    public abstract object ExecuteWithParameters(string sql, IReadOnlyList<DbParameter> args, IDbTransaction? transaction = null);

    public abstract object ExecuteWithParametersOn(string sql, IReadOnlyList<DbParameter> args, IDbConnection providedConnection);

    public abstract object Unwrap(object value);
    #endregion

    public abstract void Dispose();
}

/*
 * DbSession pairs a DbTaskScheduler, which runs actions per DbGroup, with one shared write
 * connection for writes and with short-lived or caller-supplied connections for reads. Dispatch
 * and the GetDataWithTransaction overloads first make sure the write connection is open.
 * GetDataWithTransaction then runs the caller's work inside a read-committed transaction on the
 * scheduler and waits for it. ExecuteScalar and RunWithReader run directly on the calling thread
 * and open a temporary connection when none is passed. The scheduler is opened only when a write
 * connection is supplied. Dispose releases only the scheduler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Fennetor.Core.Logging;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Database;

internal sealed class DbSession
{
    private readonly DatabaseInstance databaseInstance;
    private readonly DbTaskScheduler scheduler;
    /// <summary>
    /// May be null; the scheduler is then never opened, and Dispatch and GetDataWithTransaction
    /// throw before running anything.
    /// </summary>
    private readonly IDbConnection writeConnection;

    public bool Connected
    {
        get
        {
            // True only after the constructor opened the scheduler, which requires a non-null
            // write connection.
            if (scheduler.IsOpen())
            {
                return true;
            }

            return false;
        }
    }

    public string ConnectionString
    {
        get
        {
            return scheduler.ConnectionString();
        }
    }

    public DbSession(DatabaseInstance databaseInstance, IDbConnection writeConnection, string connectionString, IBasicLogger logger)
    {
        this.databaseInstance = databaseInstance;
        this.writeConnection = writeConnection;

        scheduler = new DbTaskScheduler(logger);
        if (writeConnection != null)
        {
            scheduler.Open(connectionString);
        }
    }

    public void Enqueue(Action function, DbGroup group)
    {
        // Unlike Dispatch, this does not check or open the write connection first.
        scheduler.Enqueue2(function, group);
    }

    public SignalingAction Dispatch(Action function, DbGroup group)
    {
        // Opens a closed write connection before the action is queued.
        EnsureWriteConnectionOpen();
        return scheduler.Dispatch(function, group);
    }

    /// <summary>
    /// Runs the action in a read-committed transaction on the write connection and waits for it.
    /// </summary>
    public void GetDataWithTransaction(Action<IDbTransaction> action, DbGroup group)
    {
        // Adapts the void action to the generic overload by returning a dummy 0.
        GetDataWithTransaction<int>(transaction =>
        {
            action(transaction);
            return 0;
        }, group);
    }

    /// <summary>
    /// Runs the function in a read-committed transaction on the write connection and waits for its result.
    /// </summary>
    public T GetDataWithTransaction<T>(Func<IDbTransaction, T> action, DbGroup group)
    {
        EnsureWriteConnectionOpen();
        T result = default;
        // The lambda assigns the captured result, which is read only after ExecuteAndWait returns.
        scheduler.ExecuteAndWait(() =>
        {
            using (var transaction = writeConnection.BeginTransaction(IsolationLevel.ReadCommitted))
            {
                try
                {
                    result = action(transaction);
                    // The group record is saved in the same transaction, so it commits or rolls
                    // back together with the caller's changes.
                    GroupRecord.Save(databaseInstance, group, transaction);
                    transaction.Commit();
                }
                catch
                {
                    // Rolls back and rethrows the original exception; the using block then
                    // disposes the transaction.
                    transaction.Rollback();
                    throw;
                }
            }
        }, group);

        return result;
    }

    /// <summary>
    /// Runs the action on the scheduler and waits for it.
    /// </summary>
    public void MakeDataWithTransaction(Action action, DbGroup group)
    {
        MakeDataWithTransaction<int>(() =>
        {
            action();
            return 0;
        }, group);
    }

    /// <summary>
    /// Runs the function on the scheduler and waits for its result.
    /// </summary>
    public T MakeDataWithTransaction<T>(Func<T> action, DbGroup group)
    {
        // No transaction or write-connection check here; the action runs on the scheduler as
        // given.
        T t = default;
        scheduler.ExecuteAndWait(() =>
        {
            t = action();
        }, group);

        return t;
    }

    public object ExecuteScalar(string query, IDbConnection connection)
    {
        return ExecuteScalar(query, new List<DbParameter>(), connection);
    }

    public object ExecuteScalar(string query, IDbTransaction transaction)
    {
        return ExecuteScalar(query, new List<DbParameter>(), transaction);
    }

    public object ExecuteScalar(string query, IReadOnlyList<DbParameter> parameters, IDbConnection connection)
    {
        return RunCore(query, parameters, connection, null);
    }

    public object ExecuteScalar(string query, IReadOnlyList<DbParameter> parameters, IDbTransaction transaction)
    {
        // A null transaction yields a null connection, so RunCore opens its own connection and
        // runs without a transaction.
        return RunCore(query, parameters, transaction?.Connection, transaction);
    }

    private object RunCore(string query, IReadOnlyList<DbParameter> parameters, IDbConnection connection, IDbTransaction externalTransaction)
    {
        // An empty or null query returns null without opening a connection.
        if (string.IsNullOrEmpty(query))
            return null;

        var opened = false;

        // Only connections opened here are disposed in finally; a caller's connection is left
        // open.
        if (connection == null)
        {
            opened = true;
            connection = databaseInstance.OpenConnection(true);
        }

        try
        {
            using (var command = databaseInstance.CreateCommandFor(query, connection, externalTransaction))
            {
                foreach (var parameter in parameters)
                    command.Parameters.Add(parameter);

                return command.ExecuteScalar();
            }
        }
        finally
        {
            if (opened)
                connection.Dispose();
        }
    }

    /// <summary>
    /// Runs the query without a transaction and maps the reader to a result.
    /// A new connection is opened (and closed at the end) when none is given.
    /// </summary>
    public TT RunWithReader<TT>(string query, Func<IDataReader, TT> position, IDbConnection connection)
    {
        var result = default(TT);
        // Delegates to the void overload; if the query is empty or no reader is produced, the
        // default of TT is returned.
        RunWithReader(query, reader => { result = position(reader); }, connection);
        return result;
    }

    public void RunWithReader(string query, Action<IDataReader> position, IDbConnection connection)
    {
        if (string.IsNullOrEmpty(query))
            return;

        var opened = false;

        if (connection == null)
        {
            opened = true;
            connection = databaseInstance.OpenConnection(true);
        }

        try
        {
            using (var command = databaseInstance.CreateCommandFor(query, connection, null))
            {
                // A null command gives a null reader, and then the callback is skipped.
                using (var reader = command?.ExecuteReader())
                {
                    if (reader == null)
                        return;

                    position(reader);
                }
            }
        }
        finally
        {
            if (opened)
                connection.Dispose();
        }
    }

    public void Dispose()
    {
        scheduler.Dispose();
    }

    private void EnsureWriteConnectionOpen()
    {
        // A missing write connection fails here instead of when BeginTransaction is called.
        if (writeConnection == null)
            throw new AggregateException("Write connection is not initialized");

        // Only the Closed state triggers Open; a connection in any other state is used as it is.
        if (writeConnection.State == ConnectionState.Closed)
            writeConnection.Open();
    }
}

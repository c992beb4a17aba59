/*
 * Wraps an already opened SQLiteConnection as an IDbConnection that passes commands, transactions
 * and properties through to it. Close and Dispose do not close it; they invoke the released
 * handlers with this wrapper, which is how the pool takes it back. Only Shutdown disposes the
 * inner connection and clears the handlers.
 */
using System;
using System.Data;
using System.Threading;

using System.Data.SQLite;


internal class PooledConnection : IDbConnection, IDisposable
{
    /// <summary>
    /// Fixed per instance; the pool uses it as the dictionary key.
    /// </summary>
    private readonly Guid id = Guid.NewGuid();
    private Action<PooledConnection> releasedHandlers;
    
    private readonly SQLiteConnection connection;
    
    
    public void AddReleasedHandler(Action<PooledConnection> handler)
    {
        // Lock-free add: when another thread changes the delegate between the read and the
        // compare-exchange, the exchange returns that newer value and the loop recombines from it.
        Action<PooledConnection> taskReference = this.releasedHandlers, taskOverheld, taskOverheldAsWell;
        do
        {
            taskOverheld = taskReference;
            taskOverheldAsWell = (Action<PooledConnection>)Delegate.Combine(taskOverheld, handler);
            taskReference = Interlocked.CompareExchange<Action<PooledConnection>>(ref this.releasedHandlers, taskOverheldAsWell, taskOverheld);
        } 
        while (taskReference != taskOverheld);
    }
    
    public void RemoveReleasedHandler(Action<PooledConnection> handler)
    {
        // Same compare-exchange retry as AddReleasedHandler, removing instead of combining.
        Action<PooledConnection> current = this.releasedHandlers, expected, updated;
        do
        {
            expected = current;
            updated = (Action<PooledConnection>)Delegate.Remove(expected, handler);
            current = Interlocked.CompareExchange<Action<PooledConnection>>(ref this.releasedHandlers, updated, expected);
        }
        while (current != expected);
    }
    
    public Guid Id()
    {
        return this.id;
    }
    
    public SQLiteConnection Inner()
    {
        return this.connection;
    }
    
    public PooledConnection(string connectionString)
    {
        this.connection = new SQLiteConnection(connectionString);
        // Opened once here; Open on the wrapper is empty.
        this.Inner().Open();
    }
    
    public void Dispose()
    {
        // A using block around a pooled connection therefore returns it to its handlers instead of
        // closing it.
        this.RaiseReleased();
    }
    
    public IDbTransaction BeginTransaction()
    {
        return this.Inner().BeginTransaction();
    }
    
    public IDbTransaction BeginTransaction(System.Data.IsolationLevel il)
    {
        return this.Inner().BeginTransaction(il);
    }

    public void Close()
    {
        this.RaiseReleased();
    }
    
    private void RaiseReleased()
    {
        // With no handlers, as after Shutdown, a release does nothing.
        this.releasedHandlers?.Invoke(this);
    }
    

    public string ConnectionString
    {
        get
        {
            return this.Inner().ConnectionString;
        }
        set
        {
            this.Inner().ConnectionString = value;
        }
    }
    
    public void ChangeDatabase(string databaseName)
    {
        this.Inner().ChangeDatabase(databaseName);
    }

    public int ConnectionTimeout
    {
        get
        {
            return this.Inner().ConnectionTimeout;
        }
    }
    
    public IDbCommand CreateCommand()
    {
        return this.Inner().CreateCommand();
    }

    public string Database
    {
        get
        {
            return this.Inner().Database;
        }
    }

    public ConnectionState State
    {
        get
        {
            return this.Inner().State;
        }
    }

    public void Open()
    {
    }
    
    internal void Shutdown()
    {
        this.Inner().Dispose();
        // Clears the handlers, so a later Close or Dispose no longer hands the wrapper back.
        this.releasedHandlers = null;
    }
}

/*
 * Keeps a fixed set of open SQLite connections, keyed by each connection's Guid, that callers take
 * with GetConnection and give back by closing or disposing them, which raises the connection's
 * released callback into OnConnectionReleased. The constructor reads the pool size from the
 * connection string, strips the pooling keys, and opens every connection up front. Threads share
 * the concurrent dictionary of idle connections and the disposed flag. After Dispose,
 * GetConnection returns null and returned connections are shut down instead of re-added.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Fennetor.Core.Logging;


internal class ConnectionPool : IDisposable
{
    public ConnectionPool(string connectionString, IBasicLogger logger)
    {
        this.logger = logger;
        var connetcionParts = connectionString.Split(new[]{';'});
        // For "Data Source=a.db;Max Pool Size=4" this finds "Max Pool Size=4", and the value after
        // '=' gives 4; a missing or non-numeric value leaves the size at 8.
        var poolSizeString = connetcionParts.FirstOrDefault(str => str.StartsWith(MaxPoolSizeKey, StringComparison.InvariantCultureIgnoreCase));
        this.poolSize = 8;
        if (!string.IsNullOrEmpty(poolSizeString))
        {
            if (!int.TryParse(poolSizeString.Split('=')[1], out this.poolSize))
            {
                this.poolSize = 8;
            }
        }
        // Drops both pooling segments, so the example above becomes "Data Source=a.db" for the
        // inner connections.
        this.connectionString = string.Join(";", connetcionParts.Where(str => !str.StartsWith(MaxPoolSizeKey, StringComparison.InvariantCultureIgnoreCase) && !str.StartsWith(PoolingKey, StringComparison.InvariantCultureIgnoreCase)));
        logger.Trace("[SQLite connection pool] Connection string: {0}, pool size {1}", new object[]{this.connectionString, this.poolSize});
        this.CreatePreemptiveConnections();
    }

    private void CreatePreemptiveConnections()
    {
        // All poolSize connections are opened here, so an exception from opening one escapes the
        // constructor.
        Dictionary<Guid, PooledConnection> preemptiveCreatedConnections = Enumerable.Range(0, this.poolSize).Select(index => this.CreateConnection(index)).ToDictionary(connection => connection.Id());
        this.connections = new ConcurrentDictionary<Guid, PooledConnection>(preemptiveCreatedConnections);
    }

    private void OnConnectionReleased(PooledConnection connection)
    {
        // Once disposed, a returned connection is shut down, because the dictionary it would join
        // has already been drained.
        if (this.disposed == 1)
            connection.Shutdown();
        else
            this.connections.TryAdd(connection.Id(), connection);
    }
    
    public PooledConnection GetConnection()
    {
        while (true)
        {
            if (this.disposed == 1)
                return null;

            KeyValuePair<Guid, PooledConnection> candidate = this.connections.FirstOrDefault();
            if (candidate.Value != null)
            {
                PooledConnection connection;
                // Another thread can remove the same candidate first; TryRemove then fails and the
                // loop picks again.
                if (this.connections.TryRemove(candidate.Key, out connection))
                    return connection;
                continue;
            }

            this.logger.Trace("[Thread {0}] Waiting for connection to '{1}'", new object[] {Thread.CurrentThread.ManagedThreadId, this.connectionString});
            // Waits at most 100 ms for an idle connection or disposal, then loops to recheck both.
            SpinWait.SpinUntil(this.IsConnectionAvailable, 100);
        }
    }
    
    public void Dispose()
    {
        // Only the first caller flips the flag from 0 to 1; later calls return at once.
        if (Interlocked.CompareExchange(ref this.disposed, 1, 0) == 1)
            return;

        // Swaps in an empty dictionary and shuts down the idle connections it held; connections
        // still checked out are shut down when released.
        using (var collectionForIteration = Interlocked.Exchange<ConcurrentDictionary<Guid, PooledConnection>>(ref this.connections, new ConcurrentDictionary<Guid, PooledConnection>()).GetEnumerator())
        { 
            while (collectionForIteration.MoveNext())
                collectionForIteration.Current.Value.Shutdown();
        }
    }

    private PooledConnection CreateConnection(int index)
    {
        PooledConnection connection = new PooledConnection(this.connectionString);
        connection.AddReleasedHandler(this.OnConnectionReleased);
        return connection;
    }
    
    private bool IsConnectionAvailable()
    {
        if (this.disposed == 1)
            return true;
        return this.connections.Any();
    }

    public const string MaxPoolSizeKey = "Max Pool Size";
    public const string PoolingKey = "Pooling";
    public const int DefaultPoolSize = 8;
    
    private int poolSize;
    
    private string connectionString;
    
    private ConcurrentDictionary<Guid, PooledConnection> connections = new ConcurrentDictionary<Guid, PooledConnection>();
    
    private int disposed;
    
    private IBasicLogger logger;
}

/*
 * Disposable database connection exposing its open state, connection string and name.
 */
using System;

public interface IDatabaseConnection : IDisposable
{
	bool IsOpen { get; }
	string ConnectionString { get; }
	string Name { get; }
}

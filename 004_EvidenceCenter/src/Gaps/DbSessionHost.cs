using System;
using EvidenceCenter.Database;
using Fennetor.Core.Logging;

/// <summary>
/// The worker side of <see cref="DbTaskScheduler"/>: holds the connection string it was opened
/// with (Open, GetConnectionString), tells whether it is open (IsOpen) and runs the drained work of one
/// <see cref="DbGroup"/> at a time (Run).
/// </summary>
internal sealed class DbSessionHost : IDisposable
{
	private readonly IBasicLogger logger;

	private readonly object sync = new object();

	private string connectionString;

	private bool isOpen;

	public DbSessionHost(IBasicLogger logger)
	{
		this.logger = logger;
	}

	public bool IsOpen()
	{
		lock (sync)
			return isOpen;
	}

	public string GetConnectionString()
	{
		lock (sync)
			return connectionString;
	}

	public void Open(string connectionString)
	{
		lock (sync)
		{
			this.connectionString = connectionString;
			isOpen = true;
		}
	}

	public void Run(Action action, DbGroup group)
	{
		// One action at a time, whichever thread hands it in.
		lock (sync)
		{
			if (!isOpen)
			{
				logger?.LogError("DB session for '{0}' is closed", group);
				return;
			}
			action();
		}
	}

	public void Dispose()
	{
		lock (sync)
			isOpen = false;
	}
}

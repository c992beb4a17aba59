using System;
using System.Diagnostics;
using System.Threading;
using Fennetor.Core.Logging;

/// <summary>
/// The process's task logger, which the worker host hands to each worker, and (Lookup) the stored
/// items a worker names by key.
/// </summary>
public sealed partial class TaskLoggerFactory
{
	private static readonly TaskLoggerFactory instance = new TaskLoggerFactory();

	private static ILogWriter taskLogger;

	public static TaskLoggerFactory GetInstance()
	{
		return instance;
	}

	/// <summary>
	/// Made on first use: a file in the application's log folder named after this process.
	/// </summary>
	public static ILogWriter GetTaskLogger()
	{
		return LazyInitializer.EnsureInitialized(ref taskLogger, () =>
		{
			string logFile;
			using (var process = Process.GetCurrentProcess())
			{
				logFile = System.IO.Path.Combine(EvidenceCenterCommonPaths.ApplicationLogFolder, String.Format("task_{0}_{1}.txt", process.ProcessName, process.Id));
			}
			return new FileLogAdapter(logFile, TraceFlags.IsGeneralTraceEnabled);
		});
	}
}

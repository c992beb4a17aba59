using System;
using System.Diagnostics;
using Fennetor.Core.Logging;

/// <summary>
/// Starts and stops the console tools and servers the program runs as child processes
/// (pg_ctl, Elasticsearch, the RAM capture tool).
/// </summary>
public static partial class ProcessHelper
{
	/// <summary>
	/// The child runs without a console window of its own.
	/// </summary>
	public static void AdjustConsoleWindowVisibility(ProcessStartInfo startInfo)
	{
		startInfo.CreateNoWindow = true;
		startInfo.WindowStyle = ProcessWindowStyle.Hidden;
	}

	/// <summary>
	/// Starts the process with its output and error redirected: each line goes to the handler and,
	/// when forward is set, to the log as well. Returns null (logged) when the process can't start.
	/// </summary>
	public static Process StartProcessAndRedirectOut(ProcessStartInfo startInfo, bool forward, IBasicLogger logger,
		DataReceivedEventHandler dataReceivedHandler = null)
	{
		startInfo.UseShellExecute = false;
		startInfo.RedirectStandardOutput = true;
		startInfo.RedirectStandardError = true;

		var process = new Process { StartInfo = startInfo, EnableRaisingEvents = true };
		DataReceivedEventHandler onData = (sender, e) =>
		{
			if (e.Data == null)
				return;
			if (forward)
				logger.LogMessage("{0}", e.Data);
			dataReceivedHandler?.Invoke(sender, e);
		};
		process.OutputDataReceived += onData;
		process.ErrorDataReceived += onData;

		try
		{
			if (!process.Start())
			{
				process.Dispose();
				return null;
			}
		}
		catch (Exception ex)
		{
			logger.LogError("Unable to start {0}", ex, startInfo.FileName);
			process.Dispose();
			return null;
		}

		process.BeginOutputReadLine();
		process.BeginErrorReadLine();
		return process;
	}

	/// <summary>
	/// Ends a child process that is still running and waits for it to exit.
	/// </summary>
	public static void StopProcess(Process process, IBasicLogger logger, string name)
	{
		if (process == null || process.HasExited)
			return;

		logger.LogMessage("Stopping {0}", name);
		process.Kill();
		process.WaitForExit();
	}
}

using System;
using System.Diagnostics;
using Fennetor.Core.Logging;

/// <summary>
/// Starts and stops the helper processes (database server, search server, memory capture) with
/// their console output read line by line.
/// </summary>
public static class ProcessHelper
{
    private const int StopWaitMs = 30000;

    /// <summary>
    /// The helper processes run without a console window of their own.
    /// </summary>
    public static void AdjustConsoleWindowVisibility(ProcessStartInfo startInfo)
    {
        startInfo.CreateNoWindow = true;
        startInfo.WindowStyle = ProcessWindowStyle.Hidden;
    }

    /// <summary>
    /// Starts the process with its standard output and error redirected. Each line goes to the
    /// handler, if one is given, and with forward also to the logger. Returns null (the failure
    /// logged) when the process could not be started.
    /// </summary>
    public static Process StartProcessAndRedirectOut(ProcessStartInfo startInfo, bool forward, IBasicLogger logger, DataReceivedEventHandler handler = null)
    {
        startInfo.UseShellExecute = false;
        startInfo.RedirectStandardOutput = true;
        startInfo.RedirectStandardError = true;

        var process = new Process { StartInfo = startInfo, EnableRaisingEvents = true };
        DataReceivedEventHandler received = (sender, e) =>
        {
            if (e.Data == null)
            {
                return;
            }
            if (forward)
            {
                logger?.Trace("{0}", e.Data);
            }
            handler?.Invoke(sender, e);
        };
        process.OutputDataReceived += received;
        process.ErrorDataReceived += received;

        try
        {
            if (!process.Start())
            {
                logger?.LogError("Unable to start " + startInfo.FileName);
                process.Dispose();
                return null;
            }
        }
        catch (Exception ex)
        {
            logger?.LogError("Unable to start " + startInfo.FileName, ex);
            process.Dispose();
            return null;
        }

        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        return process;
    }

    /// <summary>
    /// Ends a process that is still running and waits for it to exit.
    /// </summary>
    public static void StopProcess(Process process, IBasicLogger logger, string name)
    {
        if (process == null)
        {
            return;
        }
        process.Refresh();
        if (process.HasExited)
        {
            logger?.Trace("{0} process has exited already", name);
            return;
        }
        logger?.Trace("Stopping {0} process", name);
        process.Kill();
        if (!process.WaitForExit(StopWaitMs))
        {
            logger?.LogError(name + " process did not exit");
        }
    }
}

/*
 * Implements both logger interfaces with methods that return without doing anything, so the
 * messages and tasks passed in are dropped. The only state kept is CurrentObject and a log file
 * path set through SetLogFile.
 */
using Fennetor.Core.Logging;
using System;

public sealed class FileLogger : ITaskLogger, IBasicLogger
{
    public void LogDebugMessage(string message, params object[] arguments)
    {
    }

    public void LogMessage(string message, params object[] arguments)
    {
    }

    public void Trace(string message, params object[] arguments)
    {
    }

    public void LogError(string message, params object[] arguments)
    {
    }

    public void LogError(string message, Exception e, params object[] arguments)
    {
    }

    public ILabeledItem CurrentObject { get; set; }

    public void LogMessage(string message, Action delegateToDump)
    {
    }

    public void StartTask(IAnalysisTask task)
    {
    }

    public void WriteHeader(string header)
    {
    }

    public bool IsTraceEnabled
    {
        // This is always false, since no method here writes anything.
        get { return false; }
    }

    public void Flush()
    {
    }

    public event EventHandler<MessageEventArgs> MessageWritten;

    private string logFile;

    [NonSerialized]
    internal string sessionLabel;

    /// <summary>
    /// This is a read-only view of the path, and SetLogFile is the only way to change it; nothing
    /// here opens or writes that file.
    /// </summary>
    public string LogFile { get { return logFile; } }

    public void SetLogFile(string value)
    {
        logFile = value;
    }
}

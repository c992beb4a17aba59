/*
 * Serves as both a task logger and a basic logger, and every write method funnels into
 * LogMessage(string, params object[]). That method's body is empty, so messages, debug output,
 * traces and errors produce no output. The class also holds the current labeled item and exposes
 * read-only file and trace settings.
 */
using System;
using Fennetor.Core.Logging;

public class ObjectLogger : ITaskLogger, IBasicLogger
{
    private string? _logFile;
    
    private ILabeledItem? _parent;
    
    private bool _isTraceEnabled; 

    public event EventHandler<MessageEventArgs>? MessageWritten;
    
    public void LogMessage(string message, params object[] arguments)
    {
    }

    public void LogDebugMessage(string message, params object[] arguments)
    {
        LogMessage(message, arguments);
    }
    
    
    public void Trace(string message, params object[] arguments)
    {
        LogMessage(message, arguments);
    }

    public void LogError(string message, params object[] arguments)
    {
        LogMessage(message, arguments);
    }
    
    /// <summary>
    /// The exception is dropped here, and only the message and arguments are passed on.
    /// </summary>
    public void LogError(string message, Exception e, params object[] arguments)
    {
        LogMessage(message, arguments);
    }

    public string? LogFile { get => _logFile; private set => _logFile = value; }

    /// <summary>
    /// This is a plain get/set over _parent with no checks, and it accepts null.
    /// </summary>
    public ILabeledItem? CurrentObject { get => _parent; set => _parent = value; }

    /// <summary>
    /// The delegate is never invoked, and the call resolves to the params overload with an empty
    /// arguments array.
    /// </summary>
    public void LogMessage(string message, Action delegateToDump)
    {
        LogMessage(message);
    }
    
    public void StartTask(IAnalysisTask task)
    {
        
    }
    public void WriteHeader(string header)
    {
        
    }
    public bool IsTraceEnabled { get => _isTraceEnabled; private set => _isTraceEnabled = value; }

    public void Flush()
    {
        
    }
}

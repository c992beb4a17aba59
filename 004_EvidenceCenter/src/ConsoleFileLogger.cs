/*
 * Sends log output either to the console or to a file-backed BasicLogger, and the constructor
 * picks the target once. Each logging method checks _consoleEnabled and then writes to the console
 * or forwards to _logger. If console logging is off and no file path is given, there is no target
 * and every call does nothing.
 */
using System;
using Fennetor.Core.Logging;

public class ConsoleFileLogger : IBasicLogger
{
    private readonly bool _consoleEnabled;
    private readonly IBasicLogger? _logger;
    private readonly bool _isTraceEnabled;

    public ConsoleFileLogger(bool useConsoleLogging, string? logFilePath)
    {
        _consoleEnabled = useConsoleLogging;

        // The file logger is only created when the console is off and a path is given. With (true,
        // "run.log") output goes only to the console and LogFile stays null.
        if (!useConsoleLogging && !String.IsNullOrEmpty(logFilePath))
        {
            _logger = new BasicLogger(logFilePath, false);
        }

        // Trace counts as enabled whenever an output target exists, so it is false only when the
        // console is off and the path is null or empty.
        _isTraceEnabled = useConsoleLogging || _logger != null;
    }

    public void LogMessage(string message, params object[] arguments)
    {
        if (_consoleEnabled)
        {
            Console.WriteLine(message, arguments);
        }
        else
        {
            _logger?.LogMessage(message, arguments);
        }
    }

    /// <summary>
    /// The body is empty, so debug messages are discarded in both console and file mode.
    /// </summary>
    public void LogDebugMessage(string message, params object[] arguments)
    {
    }

    public void Trace(string message, params object[] arguments)
    {
        if (_consoleEnabled)
        {
            Console.WriteLine(message, arguments);
        }
        else
        {
            _logger?.Trace(message, arguments);
        }
    }

    public void LogError(string message, params object[] arguments)
    {
        if (_consoleEnabled)
        {
            Console.WriteLine(message, arguments);
        }
        else
        {
            _logger?.LogError(message, arguments);
        }
    }

    public void LogError(string message, Exception e, params object[] arguments)
    {
        if (_consoleEnabled)
        {
            // In console mode only the message and arguments are printed, and e reaches only the
            // file logger.
            Console.WriteLine(message, arguments);
        }
        else
        {
            _logger?.LogError(message, e, arguments);
        }
    }

    public string? LogFile => _logger?.LogFile;

    public bool IsTraceEnabled => _isTraceEnabled;

    public void WaitForKey()
    {
        // A file-only run returns here, so it never blocks waiting for a key.
        if (!_consoleEnabled)
        {
            return;
        }

        Console.ReadKey();
    }

    /// <summary>
    /// Only the file logger is flushed, because console writes are not buffered by this class.
    /// </summary>
    public void Flush()
    {
        _logger?.Flush();
    }
}

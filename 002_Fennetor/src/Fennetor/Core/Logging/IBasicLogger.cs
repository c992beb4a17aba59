/*
 * Logging contract used by the pipe channel: message, debug, trace and error output with
 * format-style arguments, an error overload taking an exception, a trace switch, the log file name
 * and a flush.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Fennetor.Core.Logging
{
    public interface IBasicLogger
    {
        string LogFile { get; }
        void LogMessage(string message, params object[] arguments);
        void LogDebugMessage(string message, params object[] arguments);
        void Trace(string message, params object[] arguments);
        void LogError(string message, params object[] arguments);
        void LogError(string message, Exception e, params object[] arguments);
        bool IsTraceEnabled { get; }
        void Flush();
    }
}

/*
 * Routes the logger's entry points through a fixed table of sinks keyed by Akka log level, so each
 * call is one dictionary lookup and one delegate invoke. The debug and info slots are wrapped by a
 * TraceDispatcher that drops every message unless trace has been switched on through
 * SetTraceEnabled. The warning and error slots call the supplied sinks directly. AkkaLogForwarder
 * holds an Akka logging adapter and flattens message, arguments and exception into one string
 * before passing it on at the matching level.
 */
using Akka.Event;

public class ActorLogger : ILogWriter, global::Fennetor.Core.Logging.IBasicLogger
{
    /// <summary>
    /// Read by TraceDispatcher on every debug and trace call, so toggling it affects the next
    /// message without rebuilding the sink table.
    /// </summary>
    private bool isTraceEnabled;

    private readonly string logFile;

    private readonly global::System.Collections.Generic.IReadOnlyDictionary<global::Akka.Event.LogLevel, LogSink> sinks;

    private ILabeledItem currentObject;

    public bool IsTraceEnabled
    {
        get
        {
            return isTraceEnabled;
        }
    }

    public void SetTraceEnabled(bool value)
    {
        isTraceEnabled = value;
    }

    public string LogFile
    {
        get
        {
            return logFile;
        }
    }

    /// <summary>
    /// Formats the message through FormatMessageSafe, then appends the exception's full ToString
    /// output after a separator string if one is given. With no exception only the formatted text
    /// is returned.
    /// </summary>
    private static string FormatMessage(string message, global::System.Exception exception, params object[] arguments)
    {
        string text = global::Fennetor.Core.Logging.BasicLogger.FormatMessageSafe(message, arguments);
        if (exception != null)
        {
            return string.Join(global::l.b(" \t", 8), new string[2] { text, exception.ToString() });
        }
        return text;
    }

    /// <summary>
    /// DebugLevel goes to debugSink and InfoLevel to infoSink, each only while trace is enabled.
    /// WarningLevel goes to messageSink and ErrorLevel to errorSink unconditionally.
    /// </summary>
    protected ActorLogger(LogSink errorSink, LogSink messageSink, LogSink infoSink, LogSink debugSink, string logFile = null)
    {
        // The dispatcher keeps a back reference to this logger, so it reads IsTraceEnabled at call
        // time instead of capturing its current value.
        TraceDispatcher dispatcher = new TraceDispatcher();
        dispatcher.traceSink = debugSink;
        dispatcher.errorSink = infoSink;
        dispatcher.owner = this;
        sinks = new global::System.Collections.Generic.Dictionary<global::Akka.Event.LogLevel, LogSink>(4)
        {
            [global::Akka.Event.LogLevel.DebugLevel] = new LogSink(dispatcher.WriteTrace),
            [global::Akka.Event.LogLevel.InfoLevel] = new LogSink(dispatcher.WriteError),
            [global::Akka.Event.LogLevel.WarningLevel] = messageSink,
            [global::Akka.Event.LogLevel.ErrorLevel] = errorSink
        };
        this.logFile = logFile;
    }

    public virtual void Flush()
    {
    }

    public void LogDebugMessage(string message, params object[] arguments)
    {
        sinks[global::Akka.Event.LogLevel.DebugLevel].Invoke(message, arguments, null);
    }

    public void LogError(string message, params object[] arguments)
    {
        // Casting null to Exception selects the three-argument overload rather than passing null
        // as the first params argument.
        LogError(message, (global::System.Exception)null, arguments);
    }

    public void LogError(string message, global::System.Exception e, params object[] arguments)
    {
        sinks[global::Akka.Event.LogLevel.ErrorLevel].Invoke(message, arguments, e);
    }

    public void LogMessage(string message, params object[] arguments)
    {
        sinks[global::Akka.Event.LogLevel.WarningLevel].Invoke(message, arguments, null);
    }

    /// <summary>
    /// Trace writes at InfoLevel, which the constructor routes to infoSink, not to the debug sink.
    /// </summary>
    public void Trace(string message, params object[] arguments)
    {
        sinks[global::Akka.Event.LogLevel.InfoLevel].Invoke(message, arguments, null);
    }

    /// <summary>
    /// Only the four levels registered in the constructor have sinks. Any other LogLevel value
    /// makes the dictionary indexer throw KeyNotFoundException.
    /// </summary>
    internal void DispatchLog(global::Akka.Event.LogLevel level, string message, global::System.Exception exception, params object[] arguments)
    {
        sinks[level].Invoke(message, arguments, exception);
    }

    public ILabeledItem CurrentObject
    {
        get
        {
            return currentObject;
        }
        set
        {
            currentObject = value;
        }
    }

    /// <summary>
    /// The base implementation ignores both the message and the delegate, and subclasses may
    /// override it.
    /// </summary>
    public virtual void LogMessage(string message, global::System.Action delegateToDump)
    {
    }

    public void StartTask(IWorkerBase task)
    {
    }

    public void WriteHeader(string header)
    {
    }

    public event global::System.EventHandler<MessageEventArgs> MessageWritten;

    /// <summary>
    /// Sinks receive the raw message, its format arguments and an optional exception, so formatting
    /// is left to whichever sink handles them.
    /// </summary>
    protected delegate void LogSink(string message, object[] arguments, global::System.Exception exception);

    private sealed class TraceDispatcher
    {
        public ActorLogger owner;

        public LogSink traceSink;

        public LogSink errorSink;

        internal void WriteTrace(string message, object[] arguments, global::System.Exception exception)
        {
            if (owner.IsTraceEnabled)
            {
                traceSink.Invoke(message, arguments, exception);
            }
        }

        internal void WriteError(string message, object[] arguments, global::System.Exception exception)
        {
            if (owner.IsTraceEnabled)
            {
                errorSink.Invoke(message, arguments, exception);
            }
        }
    }

    private sealed class AkkaLogForwarder
    {
        public global::Akka.Event.ILoggingAdapter adapter;

        /// <summary>
        /// Uses Akka's exception-taking Error overload only when an exception exists. The arguments
        /// are already merged into the message, so an empty array is passed.
        /// </summary>
        internal void ForwardError(string message, object[] arguments, global::System.Exception exception)
        {
            message = FormatMessage(message, exception, arguments);
            if (exception != null)
            {
                adapter.Error(exception, message, global::System.Array.Empty<object>());
                return;
            }
            adapter.Error(message, global::System.Array.Empty<object>());
        }

        internal void ForwardWarning(string message, object[] arguments, global::System.Exception exception)
        {
            adapter.Warning(FormatMessage(message, exception, arguments), global::System.Array.Empty<object>());
        }

        internal void ForwardInfo(string message, object[] arguments, global::System.Exception exception)
        {
            adapter.Info(FormatMessage(message, exception, arguments), global::System.Array.Empty<object>());
        }

        internal void ForwardDebug(string message, object[] arguments, global::System.Exception exception)
        {
            adapter.Debug(FormatMessage(message, exception, arguments), global::System.Array.Empty<object>());
        }
    }
}

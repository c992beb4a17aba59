/*
 * Acts as an Akka logger. On InitializeLogger it builds a file log adapter from the eccl.akka
 * config and replies LoggerInitialized. It then forwards each LogEvent at or above the bus's level
 * to that adapter. Thread ids and message text are wrapped in lazy IFormattable objects, so
 * formatting and byte-buffer summarising happen only if the adapter renders them.
 * ChangeTraceStateMessage toggles trace output at runtime, PostStop flushes the adapter, and a
 * static helper finds an instance by its actor path.
 */
using System;
using System.Linq;
using System.Threading;
using Akka.Actor;
using Akka.Event;
using Fennetor.Core.Logging;
using DotNetty.Buffers;

namespace EvidenceCenter.ApplicationClient.Akka.Actors
{
  public class NetworkLoggerActor : ReceiveActor, ILogReceive
  {
    private FileLogAdapter _logger;
    private LogLevel _akkaMinimumLogLevel;

    public NetworkLoggerActor()
    {
      Receive<InitializeLogger>(log =>
      {
        Init(log, Sender);
      });
      Receive<LogEvent>(Log);
      Receive<ChangeTraceStateMessage>(OnChangeTraceStateMessage);
    }

    /// <summary>
    /// Builds the path from the system's root address and loggerId and resolves it within five
    /// seconds. For example, loggerId 3 gives
    /// .../user/feedback_server_process_actor_3/NetworkLoggerActor. It returns null if the
    /// extension can't be obtained or no actor answers at that path.
    /// </summary>
    public static IActorRef GetLoggerActorFrom(ActorSystem actorSystem, int loggerId, IBasicLogger logger)
    {
      IActorRef result = null;
      try
      {
        // RegisterExtension keys extensions by ExtensionType, so repeated calls reuse the first
        // instance and its root path.
        var log = actorSystem.RegisterExtension(new GetRootPathExtension()) as GetRootPathExtension;
        if (log == null)
        {
          logger.LogError("Cannot RegisterExtension! ActorSystem:{ActorSystemName}");
          return null;
        }

        var text = log.RootPath.Address?.ToString() + $"/user/feedback_server_process_actor_{loggerId}" + "/" + "NetworkLoggerActor";
        var task = actorSystem.ActorSelection(text)
          .ResolveOne(TimeSpan.FromSeconds(5));
        result = TaskHelper.GetResult(task);
        logger.Trace("Resolved network logger with path: {LoggerActorResolvedPath}", text);
      }
      catch (ActorNotFoundException)
      {
        logger.LogError("ActorNotFoundException! loggerActorPathString:{LoggerActorPathString}");
      }

      return result;
    }

    /// <summary>
    /// Without a log-prefix setting the adapter is never created, and every later log or trace
    /// message is dropped. The reply is still sent because the logging bus waits for
    /// LoggerInitialized.
    /// </summary>
    private void Init(InitializeLogger log, IActorRef sender)
    {
      // Read only needed Akka config on startup
      var config = Context.System.Settings.Config;
      var customPrefix = config.GetString("eccl.akka.log-prefix");
      var traceEnabled = config.GetBoolean("eccl.akka.trace");

      if (!string.IsNullOrEmpty(customPrefix))
      {
        _akkaMinimumLogLevel = log.LoggingBus.LogLevel;
        // Auto level is used only for Debug or Info minimums; a Warning or Error minimum turns it
        // off.
        var useAutoLogLevel = _akkaMinimumLogLevel <= LogLevel.InfoLevel;
        var networkLogger = new FileLogAdapter(customPrefix, useAutoLogLevel);
        networkLogger.SetTraceEnabled(traceEnabled);
        _logger = networkLogger;
        _logger.LogMessage("Initialized NetworkLoggerActor. MinimumLogLevel:{InitialLevel} PrintFullTrace:{PrintFullTrace} UseAutoLogLevel:{UseAutoDetectedLogLevel}", _akkaMinimumLogLevel, traceEnabled, useAutoLogLevel);
      }

      sender.Tell(new LoggerInitialized());
    }

    private void Log(LogEvent logEvent)
    {
      if (_logger == null)
      {
        return;
      }

      var logLevel = logEvent.LogLevel();
      // Events below the level captured in Init are discarded, for example an Info event when the
      // minimum is Warning.
      if (logLevel < _akkaMinimumLogLevel)
      {
        return;
      }

      var logMessage = logEvent.Message;
      var threadInfo = new LazyThreadInfoFormatter(logEvent.Thread);
      _logger.DispatchLog(logLevel, "[{ThreadInfo}] {LogSource}: {LogClass} {LogMessage}", null, new object[]
      {
        threadInfo,
        logEvent.LogSource, logEvent.LogClass,
        // LogMessage is only accessed after one of ToString() calls regardless of log level,
        // because it might trigger some time consuming deep message formatting routines while we still don't know if the level allows to print this log.
        logMessage is LogMessage message ? new LazyAkkaLogMessageFormatter(message) : logMessage
      });
    }

    /// <summary>
    /// Defers PatchLogMessage until the adapter renders the argument, and ignores any format
    /// specifier the template gives.
    /// </summary>
    private class LazyAkkaLogMessageFormatter : IFormattable
    {
      private readonly LogMessage _message;

      public LazyAkkaLogMessageFormatter(LogMessage message)
      {
        _message = message;
      }

      public override string ToString()
      {
        return PatchLogMessage(_message);
      }

      public string ToString(string format, IFormatProvider formatProvider)
      {
        return ToString();
      }
    }

    private class LazyThreadInfoFormatter : IFormattable
    {
      private readonly Thread _thread;
      public LazyThreadInfoFormatter(Thread thread)
      {
        _thread = thread;
      }

      public override string ToString()
      {
        // Pads to at least four digits, so thread 7 prints 0007; longer ids are not cut.
        return _thread.ManagedThreadId.ToString().PadLeft(4, '0');
      }

      public string ToString(string format, IFormatProvider formatProvider)
      {
        return ToString();
      }
    }

    // Akka 1.5's LogMessage can't be changed, so the message is formatted with its buffer
    // arguments replaced.
    private static string PatchLogMessage(LogMessage message)
    {
      // The parameters are copied into a new array, so replacing them leaves the message itself
      // untouched. A buffer with reader index 0 and writer index 16 becomes its type name followed
      // by (ridx: 0, widx: 16).
      var args = message.Parameters().ToArray();
      for (var i = 0; i < args.Length; i++)
      {
        if (args[i] is AbstractByteBuffer buf)
        {
          args[i] = FormatBufferInfo(buf);
        }
      }
      return SemanticLogMessageFormatter.Instance.Format(message.Format, args);
    }

    private static string FormatBufferInfo(IByteBuffer buffer)
    {
      return string.Format("{0}(ridx: {1}, widx: {2})", buffer.GetType().Name, buffer.ReaderIndex, buffer.WriterIndex);
    }

    private void OnChangeTraceStateMessage(ChangeTraceStateMessage msg)
    {
      if (_logger == null)
      {
        return;
      }

      // Trace is enabled before the notice and disabled after it, so both notices are written
      // while trace is on.
      if (msg.ToEnableTrace)
      {
        _logger.SetTraceEnabled(true);
        _logger.Trace("Trace tags enabled");
      }
      else
      {
        _logger.Trace("Trace tags disabled");
        _logger.SetTraceEnabled(false);
      }
    }

    protected override void PostStop()
    {
      // Null-conditional because no adapter exists when no log prefix was configured.
      _logger?.Flush();
      base.PostStop();
    }

    private class GetRootPathExtension : IExtensionId
    {
      public ActorPath RootPath { get; private set; }

      public object Apply(ActorSystem system)
      {
        return system.RegisterExtension(this);
      }

      public object Get(ActorSystem system)
      {
        return system.GetExtension(this);
      }

      /// <summary>
      /// Captures the provider's root path once, when the system first creates the extension.
      /// </summary>
      public object CreateExtension(ExtendedActorSystem system)
      {
        return new GetRootPathExtension
        {
          RootPath = ((IActorRefProvider)system.Provider).RootPath
        };
      }

      public Type ExtensionType => typeof(GetRootPathExtension);
    }
  }
}

/*
 * Implements the IBasicLogger interface by writing every log, debug, trace and error message
 * straight to the console with Console.WriteLine; nothing is buffered, so Flush has nothing to do.
 */
using System;

/// <summary>
/// Logger that writes all messages to the console.
/// </summary>
          public class ConsoleLogger2 : Fennetor.Core.Logging.IBasicLogger

          {
              [NonSerialized] internal string LogFilePath;
              public string LogFile => string.Empty;
              public void Flush()
              {
              }

              public bool IsTraceEnabled => true;

              public void LogMessage(string message, params object[] arguments)
              {
                  // The message is used as a composite format string, so placeholders such as {0}
                  // are filled from arguments in order.
                  Console.WriteLine(message, arguments);
              }

              public void LogDebugMessage(string message, params object[] arguments)
              {
                  Console.WriteLine(message, arguments);
              }

              public void Trace(string message, params object[] arguments)
              {
                  Console.WriteLine(message, arguments);
              }

              public void LogError(string message, params object[] arguments)
              {
                  Console.WriteLine(message, arguments);
              }

              public void LogError(string message, Exception e, params object[] arguments)
              {
                  // Only the message and arguments are written; the exception is not printed.
                  Console.WriteLine(message, arguments);
              }
          }

using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Threading.Tasks;

namespace Fennetor.Core.Logging
{
	/// <summary>
	/// Wraps delegates so failures are logged and, when recognised, swallowed; fatal and
	/// cancellation exceptions are always rethrown.
	/// </summary>
	public static class ExceptionHelper
	{
		/// <summary>
		/// Builds the text only when ToString is called, so a logger that drops the message never
		/// pays for walking the exception chain.
		/// </summary>
		private class LazyExceptionFormatter : IFormattable
		{
			private const int MaxNumberOfInnerExceptionsToFormat = 10;

			private readonly Exception _exception;

			public LazyExceptionFormatter(Exception e)
			{
				_exception = e;
			}


			public override string ToString()
			{
				StringBuilder stringBuilder = new StringBuilder();
				Exception innerException = _exception;
				int num = 0;
				// The bound is inclusive, so up to eleven exceptions are written: the outer one
				// plus ten inner ones.
				while (innerException != null && num <= MaxNumberOfInnerExceptionsToFormat)
				{
					if (num > 0)
						stringBuilder.Append("\r\n ***************   Inner   ***************");
					stringBuilder.Append("\r\n *************** Exception ***************");
					stringBuilder.Append("\r\nException type is :" + innerException.GetType()?.ToString());
					stringBuilder.Append("\r\ne.Message:\"" + innerException.Message + "\"");
					if (innerException is EvidenceCenter.Base.Exceptions.RecoverableException recoverableException)
					{
						string logFile = recoverableException.LogFile;
						if (!string.IsNullOrEmpty(logFile))
							stringBuilder.Append("\r\nLog file is: " + logFile);
					}
					stringBuilder.Append("\r\ne.StackTrace:\"" + GetStackTraceSafe(innerException) + "\"");
					stringBuilder.Append("\r\ne.Source:\"" + innerException.Source + "\"");
					stringBuilder.Append("\r\ne.TargetSite:\"" + innerException.TargetSite?.ToString() + "\"");
					// The current thread's stack is added only for the outermost exception, since
					// it is the same for every inner one.
					if (0 == num)
						stringBuilder.Append("\r\nEnvironment.StackTrace:\"" + GetStackTraceSafe() + "\"");
					Exception result = innerException.InnerException;
					// Stops on an exception that reports itself as its own inner exception, which
					// would otherwise loop until the cap.
					innerException = result != innerException ? result : null;
					num++;
				}
				return stringBuilder.ToString();
			}

			public string ToString(string format, IFormatProvider formatProvider)
			{
				return ToString();
			}
		}

		public static void SafeLoggedHandler(
			IBasicLogger taskLogger,
			Action unsafeHandler,
			Action errorHandler = null,
			Func<Exception, string> exceptionFormatter = null,
			bool logBeforeErrorHandler = false)
		{
			// The adapted handler returns false, so the caller's Action never suppresses the error
			// log.
			SafeLoggedHandler(taskLogger, unsafeHandler, ex =>
			{
				errorHandler?.Invoke();
				return false;
			}, exceptionFormatter, logBeforeErrorHandler);
		}

		public static T SafeLoggedHandler<T>(
			IBasicLogger taskLogger,
			Func<T> unsafeHandler,
			T valueInCaseOfError,
			Action errorHandler = null,
			Func<Exception, string> exceptionFormatter = null)
		{
			// Workaround: We cache return value here at the start, so it is default in case of exceptions.
			// As Action unsafeHandlerWrapper cannot return a value
			// and cannot assign value to returnValue, as returnValue is the parameter of the upper function.
			T returnValue = valueInCaseOfError;

			// Actual stuff
			SafeLoggedHandler(
				taskLogger,
				unsafeHandler: () => { returnValue = unsafeHandler(); },
				errorHandler: errorHandler,
				exceptionFormatter: exceptionFormatter);
			// Still holds valueInCaseOfError when the delegate threw before its assignment ran.
			return returnValue;
		}

		public static T SafeLoggedHandler<T>(
			IBasicLogger taskLogger,
			Func<T> unsafeHandler,
			T valueInCaseOfError,
			Func<Exception, bool> errorHandler,
			Func<Exception, string> exceptionFormatter)
		{
			// Workaround: We cache return value here at the start, so it is default in case of exceptions.
			// As Action unsafeHandlerWrapper cannot return a value
			// and cannot assign value to returnValue, as returnValue is the parameter of the upper function.
			T returnValue = valueInCaseOfError;

			SafeLoggedHandler(
				taskLogger,
				unsafeHandler: () => { returnValue = unsafeHandler(); },
				errorHandler: errorHandler,
				exceptionFormatter: exceptionFormatter);

			return returnValue;
		}

		/// <summary>
		/// The attribute asks the runtime to deliver corrupted-state exceptions to this catch so
		/// they can be logged.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		public static void SafeLoggedHandler(
			IBasicLogger logger,
			Action unsafeHandler,
			Func<Exception, bool> errorHandler,
			Func<Exception, string> exceptionFormatter = null,
			bool logBeforeErrorHandler = false)
		{
			try
			{
				unsafeHandler();
			}
			catch (Exception ex)
			{
				bool wasHandled = HandleException(logger, ex, errorHandler, exceptionFormatter, logBeforeErrorHandler);
				// A bare throw keeps the original stack trace.
				if (!wasHandled)
					throw;
			}
		}

		public static void LogErrorSafe(this IBasicLogger logger, Action unsafeHandler, Func<Exception, bool> errorHandler, Func<Exception, string> exceptionFormatter = null)
		{
			SafeLoggedHandler(logger, unsafeHandler, errorHandler, exceptionFormatter);
		}

		[HandleProcessCorruptedStateExceptions]
		public static Task SafeLoggedHandlerAsync(
			IBasicLogger logger,
			Func<Task> unsafeHandler,
			Action errorHandler = null,
			Func<Exception, string> exceptionFormatter = null)
		{
			return SafeLoggedHandlerAsync(logger, unsafeHandler, ex =>
			{
				errorHandler?.Invoke();
				return false;
			}, exceptionFormatter);
		}

		[HandleProcessCorruptedStateExceptions]
		public static async Task SafeLoggedHandlerAsync(
			IBasicLogger logger,
			Func<Task> unsafeHandler,
			Func<Exception, bool> errorHandler,
			Func<Exception, string> exceptionFormatter = null,
			bool logBeforeErrorHandler = false)
		{
			try
			{
				// ConfigureAwait(false) means the catch and any handlers may run without the
				// caller's synchronization context.
				await unsafeHandler().ConfigureAwait(continueOnCapturedContext: false);
			}
			catch (Exception ex)
			{
				bool wasHandled = HandleException(logger, ex, errorHandler, exceptionFormatter, logBeforeErrorHandler);
				if (!wasHandled)
					throw;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		public static Task<T> SafeLoggedHandlerAsync<T>(
			IBasicLogger logger,
			Func<Task<T>> unsafeHandler,
			Action errorHandler,
			T valueInCaseOfError,
			Func<Exception, string> exceptionFormatter = null)
		{
			return SafeLoggedHandlerAsync<T>(logger, unsafeHandler, ex =>
			{
				errorHandler?.Invoke();
				return false;
			}, valueInCaseOfError, exceptionFormatter);
		}

		[HandleProcessCorruptedStateExceptions]
		public static async Task<T> SafeLoggedHandlerAsync<T>(
			IBasicLogger logger,
			Func<Task<T>> unsafeHandler,
			Func<Exception, bool> errorHandler,
			T valueInCaseOfError,
			Func<Exception, string> exceptionFormatter = null,
			bool logBeforeErrorHandler = false)
		{
			try
			{
				return await unsafeHandler().ConfigureAwait(continueOnCapturedContext: false);
			}
			catch (Exception ex)
			{
				bool wasHandled = HandleException(logger, ex, errorHandler, exceptionFormatter, logBeforeErrorHandler);
				if (!wasHandled)
					throw;
				// Reached only when the exception was neither fatal nor a cancellation.
				return valueInCaseOfError;
			}
		}

		/// <summary>
		/// Returns true when the exception was consumed; false means the caller must rethrow it.
		/// </summary>
		private static bool HandleException(
			IBasicLogger logger, Exception ex, Func<Exception, bool> errorHandler, Func<Exception, string> exceptionFormatter, bool logBeforeErrorHandler)
		{
			// Fatal errors are logged but never passed to the error handler, since the process may
			// not be able to continue.
			if (IsFatalException(ex))
			{
				LogException(logger, ex, exceptionFormatter);
				// If you want to take special sturtup actions on fatal error, this is the place :)
				return false;
			}
			// Cancellation is rethrown without any log entry.
			if (IsCancelException(ex))
			{
				// Do not process cancellation :)
				return false;
			}

			ProcessException(logger, ex, errorHandler, exceptionFormatter, logBeforeErrorHandler);
			return true;
		}

		/// <summary>
		/// Never throws, because logging must not break the main flow; a null exception gives an
		/// empty message.
		/// </summary>
		private static string FormatExceptionTextSafe(Exception exc, Func<Exception, string> exceptionFormatter)
		{
			// Defensive code :), in case if "exceptionFormatter" function does not work due to some reasons.
			// Logging should not break main program flow.
			if (exceptionFormatter == null)
				return "Error occurred: " + exc?.Message;
			try
			{
				return exceptionFormatter(exc);
			}
			catch (Exception)
			{
				return "Error formatting exception. An exception message that could not be formatted: " + exc?.Message;
			}
		}

		private static void LogException(IBasicLogger logger, Exception ex, Func<Exception, string> exceptionFormatter)
		{
			if (logger != null)
			{
				if (exceptionFormatter != null)
				{
					// Formatting done by user's function
					logger.LogError(FormatExceptionTextSafe(ex, exceptionFormatter));
				}
				else
				{
					// No custom exception formatter, use framework formatting
					logger.LogError(FormatExceptionTextSafe(ex, exceptionFormatter: null), ex);
                }
				logger.Flush();
			}
		}

		private static void ProcessException(
			IBasicLogger logger, Exception ex, Func<Exception, bool> errorHandler, Func<Exception, string> exceptionFormatter = null, bool logBeforeErrorHandler = false)
		{
			// Logs exactly once: either before the handler runs, or afterwards only when the
			// handler did not return true.
			if (logBeforeErrorHandler)
				LogException(logger, ex, exceptionFormatter);

			// If error is handled by error handler, we may not want to log any kind of error?
			bool errorHandlerReturnedTrue = false;
			if (errorHandler != null)
				errorHandlerReturnedTrue = CallErrorHandlerSafe(logger, errorHandler, ex);

			if (!logBeforeErrorHandler && !errorHandlerReturnedTrue)
				LogException(logger, ex, exceptionFormatter);
		}

		/// <summary>
		/// Only IO, access and security failures are logged and swallowed; any other exception
		/// still runs the handler and is then rethrown.
		/// </summary>
		public static void SafeLoggedFileHandler(IBasicLogger taskLogger, Action unsafeHandler, Action errorHandler)
		{
			try
			{
				unsafeHandler();
			}
			catch (Exception ex)
			{
				bool isFileException = IsFileException(ex);
				if (isFileException)
					taskLogger?.LogError("Error occurred", ex);
				if (errorHandler != null)
					CallErrorHandlerSafe(taskLogger, (e) => errorHandler(), ex);
				if (!isFileException)
					throw;
			}
		}

		/// <summary>
		/// Checks if program can continue after this exception occurred. According to
		/// http://msdn.microsoft.com/en-us/library/system.valuetype.gethashcode.aspx
		/// these exceptions can be generated on any memory allocation (object creation,
		/// invoking a delegate, or boxing a value type).
		/// </summary>
		/// <param name="ex">Exception object.</param>
		/// <returns>True if program cannot work anymore.</returns>
		public static bool IsFatalException(Exception ex)
		{
			return ex is InsufficientMemoryException || ex is OutOfMemoryException || ex is StackOverflowException;
		}

		private static bool IsCancelException(Exception ex)
		{
			return ex is CancelRequestedException;
		}

		private static void CallErrorHandlerSafe(IBasicLogger logger, Action<Exception> errorHandler, Exception ex)
		{
			CallErrorHandlerSafe(logger, e =>
			{
				errorHandler(e);
				return false;
			}, ex);
		}

		/// <summary>
		/// A handler that throws counts as not handled; the original exception is logged, not the
		/// handler's own.
		/// </summary>
		private static bool CallErrorHandlerSafe(IBasicLogger logger, Func<Exception, bool> errorHandler, Exception ex)
		{
			bool handled = false;

			try
			{
				handled = errorHandler(ex);
			}
			catch (Exception)
			{
				logger?.LogError("Error in error handler", ex);
			}

			return handled;
		}

		private static bool IsFileException(Exception ex)
		{
			// Reflection wraps the real error, so the type test is made on the innermost
			// non-invocation exception.
			Exception exc = UnpackTargetInvocationException(ex);
			return exc is IOException || exc is UnauthorizedAccessException || exc is SecurityException;
		}

		public static Exception UnpackTargetInvocationException(Exception e)
		{
			while (e is TargetInvocationException)
				e = e.InnerException;
			return e;
		}

		/// <summary>
		/// Formats exception using lazy string return while not too long exception stack with inner
		/// exception stack is formatted in the string construction.
		/// </summary>
		/// <example>logger.Error("Exception {0}", ExceptionHelper.FormatException(ex))</example>
		/// <param name="exception"> exception object </param>
		/// <returns> object to be consumed by lazy logging facilities </returns>
		public static IFormattable FormatException(this Exception exception)
		{
			return new LazyExceptionFormatter(exception);
		}

		private static string GetStackTraceSafe(Exception exception = null)
		{
			try
			{
				return exception != null ? exception.StackTrace : Environment.StackTrace;
			}
			catch (ArgumentOutOfRangeException) // On long stack, ex from MS: 'The requested size for this output is too large, and a string this large would not fit into the address space.'
			{
				// A very deep stack can make building the trace string fail; a placeholder keeps
				// formatting going.
				return "<Too long>";
			}
		}
	}
}

using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Fennetor.Core.Logging
{
	/// <summary>
	/// Writes timestamped lines to one log file, opened on the first write (its folder is made when
	/// missing). Trace lines are written only while trace is enabled. Safe to share between threads.
	/// </summary>
	public class BasicLogger : IBasicLogger
	{
		private readonly object sync = new object();
		private readonly string logFile;
		private readonly bool traceEnabled;
		private StreamWriter writer;

		public BasicLogger(string logFile, bool traceEnabled)
		{
			this.logFile = logFile;
			this.traceEnabled = traceEnabled;
		}

		public string LogFile
		{
			get { return logFile; }
		}

		public virtual bool IsTraceEnabled
		{
			get { return traceEnabled; }
		}

		/// <summary>
		/// Formats like string.Format; when the message and the arguments don't fit together, the
		/// message is kept and the arguments are appended.
		/// </summary>
		public static string FormatMessageSafe(string message, params object[] arguments)
		{
			if (arguments == null || arguments.Length == 0)
				return message;
			try
			{
				return string.Format(CultureInfo.InvariantCulture, message, arguments);
			}
			catch (FormatException)
			{
				return message + " " + string.Join(", ", arguments);
			}
		}

		public void LogMessage(string message, params object[] arguments)
		{
			Write("INFO", FormatMessageSafe(message, arguments));
		}

		public void LogDebugMessage(string message, params object[] arguments)
		{
			Write("DEBUG", FormatMessageSafe(message, arguments));
		}

		public void Trace(string message, params object[] arguments)
		{
			if (IsTraceEnabled)
				Write("TRACE", FormatMessageSafe(message, arguments));
		}

		public void LogError(string message, params object[] arguments)
		{
			Write("ERROR", FormatMessageSafe(message, arguments));
		}

		public virtual void LogError(string message, Exception e, params object[] arguments)
		{
			string text = FormatMessageSafe(message, arguments);
			Write("ERROR", e == null ? text : text + Environment.NewLine + e);
		}

		public void Flush()
		{
			lock (sync)
			{
				if (writer != null)
					writer.Flush();
			}
		}

		private void Write(string level, string text)
		{
			WriteMessage(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, text));
		}

		/// <summary>
		/// Appends one finished line to the log file; every write of this logger ends here.
		/// </summary>
		protected virtual void WriteMessage(string line)
		{
			lock (sync)
			{
				if (writer == null)
				{
					string folder = Path.GetDirectoryName(logFile);
					if (!string.IsNullOrEmpty(folder))
						Directory.CreateDirectory(folder);
					writer = new StreamWriter(new FileStream(logFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite), Encoding.UTF8);
				}
				writer.WriteLine(line);
			}
		}
	}
}

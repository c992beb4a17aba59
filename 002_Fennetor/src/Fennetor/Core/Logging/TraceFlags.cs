/*
 * Maps command-line switches to trace settings. Each property checks the parameters again every
 * time it is read.
 */
using Fennetor.Core.Helpers;

namespace Fennetor.Core.Logging
{
	public static class TraceFlags
	{
		public const string GeneralTrace = "-trace";
		public const string IoTrace = "-trace-versatile";
		public const string AllTrace = "-t";
		public const string TraceMutexName = "-trace-event";


		public static bool IsGeneralTraceEnabled
		{
			get
			{
				// Either the kind's own switch or the catch-all -t enables it.
				return CommandLineHelper.HasParameter(GeneralTrace)
					|| CommandLineHelper.HasParameter(AllTrace);
			}
		}

		public static bool IsIoLogEnabled
		{
			get { return CommandLineHelper.HasParameter(IoTrace) || CommandLineHelper.HasParameter(AllTrace); }
		}
	}
}

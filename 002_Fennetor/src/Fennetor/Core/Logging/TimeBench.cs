/*
 * Times a block of work through a using statement. The constructor records the start time and logs
 * the start message. Dispose logs the elapsed seconds. Both messages are written only when the
 * logger is non-null and has tracing enabled.
 */
using System;

namespace Fennetor.Core.Logging
{
	public class TimeBench : IDisposable
	{
		private readonly DateTime startTime;

		private readonly string startOperationMsg;
		private readonly string _endOperationMsgFormat0;
		private IBasicLogger logger;


		public TimeBench(IBasicLogger logger, string startOperationMsg, string endOperationMsgFormat0 = "")
		{
			this.logger = logger;
			startTime = DateTime.Now;
			this.startOperationMsg = startOperationMsg;
			_endOperationMsgFormat0 = endOperationMsgFormat0;

			if(logger != null && logger.IsTraceEnabled)
                logger.LogMessage(startOperationMsg);
		}

		/// <summary>
		/// Can be read before Dispose. It uses local time, like the start stamp.
		/// </summary>
		public double ElapsedMilliseconds => (DateTime.Now - startTime).TotalMilliseconds;

		public void Dispose()
		{
			DateTime endTime = DateTime.Now;
			if (logger != null && logger.IsTraceEnabled)
			{
				var seconds = (endTime - startTime).TotalSeconds;

				// With no end format, the message is the start text plus " took N sec". Otherwise
				// {0} in the format receives the seconds, so "done in {0}s" with 1.5 gives "done
				// in 1.5s".
				string endOperationMessage = string.IsNullOrEmpty(_endOperationMsgFormat0)
					? startOperationMsg + string.Format(" took {0} sec", seconds)
					: string.Format(_endOperationMsgFormat0, seconds);

				logger.LogMessage(endOperationMessage);
			}

			// Clearing the logger makes any second Dispose log nothing.
			logger = null;
		}
	}
}

/*
 * Event arguments carrying the nullable result requested when a dialog closes.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
	public class RequestDialogCloseArgs : EventArgs
	{
		private readonly bool? result;

		public RequestDialogCloseArgs(bool? result)
		{
			this.result = result;
		}

		public bool? Result => result;

	}
}

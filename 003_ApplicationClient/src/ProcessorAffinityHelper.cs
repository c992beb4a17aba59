using System;
using System.Diagnostics;

public static class ProcessorAffinityHelper
{
	/// <summary>
	/// The processors a worker may run on: those this process may run on.
	/// </summary>
	public static IntPtr GetAffinityMask()
	{
		using (var current = Process.GetCurrentProcess())
		{
			return current.ProcessorAffinity;
		}
	}
}

using System;
using System.Runtime.InteropServices;
using Fennetor.Core.Logging;

/// <summary>
/// A Windows job object holding the worker process, used to cap the memory the worker may commit.
/// Windows only: it calls kernel32, which Mono on Linux doesn't have (the calls throw there).
/// </summary>
public sealed class JobObject : IDisposable
{
	private const int JobObjectExtendedLimitInformation = 9;
	private const uint JOB_OBJECT_LIMIT_PROCESS_MEMORY = 0x00000100;

	private IntPtr handle;

	public JobObject()
	{
		handle = CreateJobObject(IntPtr.Zero, null);
	}

	public bool AssignProcess(IntPtr processHandle)
	{
		return AssignProcessToJobObject(handle, processHandle);
	}

	/// <summary>
	/// A limit of zero lifts the cap.
	/// </summary>
	public bool SetMemoryLimit(ulong limit, IBasicLogger logger)
	{
		var info = new JOBOBJECT_EXTENDED_LIMIT_INFORMATION();
		if (limit != 0UL)
		{
			info.BasicLimitInformation.LimitFlags = JOB_OBJECT_LIMIT_PROCESS_MEMORY;
			info.ProcessMemoryLimit = new UIntPtr(limit);
		}

		int size = Marshal.SizeOf(typeof(JOBOBJECT_EXTENDED_LIMIT_INFORMATION));
		IntPtr buffer = Marshal.AllocHGlobal(size);
		try
		{
			Marshal.StructureToPtr(info, buffer, false);
			if (SetInformationJobObject(handle, JobObjectExtendedLimitInformation, buffer, (uint)size))
			{
				return true;
			}

			logger.LogError("SetInformationJobObject failed with error {0}", Marshal.GetLastWin32Error());
			return false;
		}
		finally
		{
			Marshal.FreeHGlobal(buffer);
		}
	}

	public void Dispose()
	{
		if (handle != IntPtr.Zero)
		{
			CloseHandle(handle);
			handle = IntPtr.Zero;
		}
	}

	[StructLayout(LayoutKind.Sequential)]
	private struct JOBOBJECT_BASIC_LIMIT_INFORMATION
	{
		public long PerProcessUserTimeLimit;
		public long PerJobUserTimeLimit;
		public uint LimitFlags;
		public UIntPtr MinimumWorkingSetSize;
		public UIntPtr MaximumWorkingSetSize;
		public uint ActiveProcessLimit;
		public UIntPtr Affinity;
		public uint PriorityClass;
		public uint SchedulingClass;
	}

	[StructLayout(LayoutKind.Sequential)]
	private struct IO_COUNTERS
	{
		public ulong ReadOperationCount;
		public ulong WriteOperationCount;
		public ulong OtherOperationCount;
		public ulong ReadTransferCount;
		public ulong WriteTransferCount;
		public ulong OtherTransferCount;
	}

	[StructLayout(LayoutKind.Sequential)]
	private struct JOBOBJECT_EXTENDED_LIMIT_INFORMATION
	{
		public JOBOBJECT_BASIC_LIMIT_INFORMATION BasicLimitInformation;
		public IO_COUNTERS IoInfo;
		public UIntPtr ProcessMemoryLimit;
		public UIntPtr JobMemoryLimit;
		public UIntPtr PeakProcessMemoryUsed;
		public UIntPtr PeakJobMemoryUsed;
	}

	[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
	private static extern IntPtr CreateJobObject(IntPtr jobAttributes, string name);

	[DllImport("kernel32.dll", SetLastError = true)]
	private static extern bool AssignProcessToJobObject(IntPtr job, IntPtr process);

	[DllImport("kernel32.dll", SetLastError = true)]
	private static extern bool SetInformationJobObject(IntPtr job, int infoClass, IntPtr info, uint infoLength);

	[DllImport("kernel32.dll", SetLastError = true)]
	private static extern bool CloseHandle(IntPtr handle);
}

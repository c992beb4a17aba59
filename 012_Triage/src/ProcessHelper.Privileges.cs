using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Fennetor.Core.Logging;

public static partial class ProcessHelper
{
	private const uint TokenAdjustPrivileges = 0x0020;
	private const uint TokenQuery = 0x0008;
	private const int TokenPrivilegesClass = 3;
	private const uint PrivilegeEnabled = 0x00000002;
	private const int ErrorNotAllAssigned = 1300;

	/// <summary>
	/// Enables every privilege the process token holds (backup, restore, debug and the others the
	/// account has), so the program may read what the account may reach with them. A privilege that
	/// can't be enabled is logged and the others are still enabled.
	/// </summary>
	public static void SetAllPrivileges(IBasicLogger logger)
	{
		if (!OpenProcessToken(Process.GetCurrentProcess().Handle, TokenAdjustPrivileges | TokenQuery, out IntPtr token)) {
			logger.LogError("Cannot open the process token, error {0}", Marshal.GetLastWin32Error());
			return;
		}

		try {
			GetTokenInformation(token, TokenPrivilegesClass, IntPtr.Zero, 0, out int length);
			IntPtr buffer = Marshal.AllocHGlobal(length);
			try {
				if (!GetTokenInformation(token, TokenPrivilegesClass, buffer, length, out length)) {
					logger.LogError("Cannot read the process privileges, error {0}", Marshal.GetLastWin32Error());
					return;
				}

				// TOKEN_PRIVILEGES: a count, then LUID_AND_ATTRIBUTES entries of 12 bytes (an 8-byte
				// LUID and 4 bytes of attributes).
				int count = Marshal.ReadInt32(buffer);
				for (int i = 0; i < count; i++) {
					long luid = Marshal.ReadInt64(buffer, 4 + i * 12);
					var privilege = new SinglePrivilege { Count = 1, Luid = luid, Attributes = PrivilegeEnabled };
					bool adjusted = AdjustTokenPrivileges(token, false, ref privilege, 0, IntPtr.Zero, IntPtr.Zero);
					int error = Marshal.GetLastWin32Error();
					if (!adjusted || error == ErrorNotAllAssigned) {
						logger.LogError("Cannot enable privilege {0}, error {1}", luid, error);
					}
				}
			}
			finally {
				Marshal.FreeHGlobal(buffer);
			}
		}
		finally {
			CloseHandle(token);
		}
	}

	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	private struct SinglePrivilege
	{
		public int Count;
		public long Luid;
		public uint Attributes;
	}

	[DllImport("advapi32.dll", SetLastError = true)]
	private static extern bool OpenProcessToken(IntPtr processHandle, uint desiredAccess, out IntPtr tokenHandle);

	[DllImport("advapi32.dll", SetLastError = true)]
	private static extern bool GetTokenInformation(IntPtr tokenHandle, int tokenInformationClass, IntPtr tokenInformation, int tokenInformationLength, out int returnLength);

	[DllImport("advapi32.dll", SetLastError = true)]
	private static extern bool AdjustTokenPrivileges(IntPtr tokenHandle, bool disableAllPrivileges, ref SinglePrivilege newState, int bufferLength, IntPtr previousState, IntPtr returnLength);

	[DllImport("kernel32.dll", SetLastError = true)]
	private static extern bool CloseHandle(IntPtr handle);
}

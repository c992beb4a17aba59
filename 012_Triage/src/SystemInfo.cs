using System;

/// <summary>
/// The machine a triage runs on, as its report header names it.
/// </summary>
internal static class SystemInfo
{
	/// <summary>
	/// The computer's name.
	/// </summary>
	public static string GetMachineName()
	{
		return Environment.MachineName;
	}

	/// <summary>
	/// The name of the user the program runs as.
	/// </summary>
	public static string GetUserName()
	{
		return Environment.UserName;
	}
}

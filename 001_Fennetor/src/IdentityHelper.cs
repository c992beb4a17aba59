using System;
using System.Security.Principal;

internal static class IdentityHelper
{
	internal static string GetUserName()
	{
		var name = WindowsIdentity.GetCurrent().Name;
		// For "DOMAIN\alice" this yields "alice"; a name with no separator is returned whole.
		string[] array = name.Split(new char[] { '/', '\\', '\'' });
		if (array.Length > 1)
		{
			return array[1];
		}
		return name;
	}

	internal static string ReplaceUserName(string text, ref string replacement)
	{
		var userName = GetUserName();
		// An empty or null replacement leaves the text unchanged and sends back the current user
		// name instead.
		if (!string.IsNullOrEmpty(replacement))
		{
			return text.Replace(userName, replacement);
		}
		replacement = userName;
		return text;
	}
}

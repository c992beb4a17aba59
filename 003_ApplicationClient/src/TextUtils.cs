using System;
using System.Globalization;

public static class TextUtils
{
	public static bool EqualsIgnoreCase(string a, string b)
	{
		return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
	}

	public static string ToInvariantString(int value)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}
}

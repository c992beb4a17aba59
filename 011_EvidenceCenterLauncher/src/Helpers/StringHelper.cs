using System;
using System.Globalization;

namespace EvidenceCenter.Launcher.Helpers
{
	public static class StringHelper
	{
		/// <summary>
		/// Compares two strings ignoring case with the invariant culture; two nulls are equal.
		/// </summary>
		public static bool EqInvNoCase(string first, string second)
		{
			return string.Equals(first, second, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// The date alone, in the current culture's short date pattern.
		/// </summary>
		public static string FormatDateWithoutTime(DateTime dateTime)
		{
			return dateTime.ToString("d", CultureInfo.CurrentCulture);
		}
	}
}

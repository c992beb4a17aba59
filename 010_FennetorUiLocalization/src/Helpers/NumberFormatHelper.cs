/*
 * Shortens counts: 1,500,000 gives "1.5M", 25,000 gives "25K" and 12,345 rounds to "12K". Anything
 * under 10,000, including negatives, is printed whole.
 */
using System.Globalization;
using JetBrains.Annotations;

namespace Fennetor.Ui.Localization.Helpers
{
	public static class NumberFormatHelper
	{
		[NotNull]
		public static string GetFormattedNumber(long number)
		{
			string result;
			if (number >= 1000000L)
				result = (number / 1000000d).ToString(@"##.#M", CultureInfo.InvariantCulture);
			else if (number >= 10000L)
				result = (number / 1000d).ToString(@"#K", CultureInfo.InvariantCulture);
			else
				result = number.ToString();

			return result;
		}
	}
}

/*
 * Restricts text-box input to characters that can appear in a date: digits, letters and the
 * separators '.', '/' and '-'.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Fennetor.Ui.Localization.View.Behaviors;

namespace Fennetor.Ui.Localization.Extensions
{
	[Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
	public class DateFormatTextBoxBehavior : TextboxWithPastedTextValidationBehavior
	{
		private static readonly IEnumerable<char> _dateSeparators = new[] { '.', '/', '-' };

		protected override bool IsTextValid(string text)
		{
			if (!string.IsNullOrEmpty(text))
			{
				return text.All(c => char.IsNumber(c) || _dateSeparators.Contains(c) || char.IsLetter(c));
			}
			else
			{
				// Null or empty text counts as valid. Otherwise a single other character, such as
				// the space in "3 7", rejects the whole text.
				return true;
			}
		}
	}
}

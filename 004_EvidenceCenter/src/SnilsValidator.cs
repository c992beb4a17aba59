/*
 * Validates a SNILS number from a candidate's name. Only the name's digits count, and there must
 * be exactly eleven of them. Three equal digits in a row within the first nine reject the number.
 * A weighted sum of those nine must then match the last two digits read as one number.
 */
using EvidenceCenter.Ui.WPF.Localization.Locale;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Linq;

public class SnilsValidator : PredefinedSearchBase2
{
	[SpecialName]
	public override string Name()
	{
		return Resources.SnilsNumbers;
	}

	[SpecialName]
	public override string Pattern()
	{
		return Resources.SearchingForSnilsNumbers;
	}

	[SpecialName]
	public override bool IsEnabled()
	{
		return false;
	}

	[SpecialName]
	public override bool IsActive()
	{
		return true;
	}

	[SpecialName]
	public override PredefinedSearchEnum Preset()
	{
		return PredefinedSearchEnum.RuSnils;
	}

	public override bool TryResolve(string text, NameOrdinalPair item)
	{
		int[] array = item.Name.Where(char.IsDigit).Select(c => c - 48).ToArray();
		if (array.Length != 11)
		{
			return false;
		}
		int num = 0;
		for (int num2 = 0; num2 < 9; num2++)
		{
			if (num2 < 7 && array[num2] == array[num2 + 1] && array[num2] == array[num2 + 2])
			{
				return false;
			}
			num += array[num2] * (9 - num2);
		}
		// The weights run from 9 down to 1. A sum of 150 gives 49, so the last digits must be 4
		// and 9; sums of 100 and 101 both give 00.
		return num % 101 % 100 == array[9] * 10 + array[10];
	}

	public SnilsValidator()
	{
	}
}

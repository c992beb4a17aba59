/*
 * Checks whether a candidate's name is a Russian taxpayer id by its check digits, for a search
 * preset that reports itself active but not enabled. Ten- and twenty-character values get one
 * check digit and twelve-character values get two. Each check digit is a weighted digit sum taken
 * mod 11 and then mod 10.
 */
using EvidenceCenter.Ui.WPF.Localization.Locale;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

public class RussianTaxpayerIdValidator : PredefinedSearchBase2
{
	/// <summary>
	/// Shared weights: the ten-digit check reads indices 2 to 10, and the twelve-digit check reads
	/// them from offsets 1 and 0.
	/// </summary>
	private static readonly int[] Weights;

	[SpecialName]
	public override string Name()
	{
		return Resources.RussianTaxpayerIds;
	}

	[SpecialName]
	public override string Pattern()
	{
		return Resources.SearchingForRussianTaxpayerIds;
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
		return PredefinedSearchEnum.RuTaxpayerId;
	}

	public override bool TryResolve(string text, NameOrdinalPair item)
	{
		string value = item.Name;
		if (value == null)
		{
			return false;
		}
		int length = value.Length;
		// A twenty-character value is judged only on its first ten characters.
		if (length == 10 || length == 20)
		{
			int sum = 0;
			for (int i = 0; i < 9; i++)
			{
				sum += (value[i] - 48) * Weights[i + 2];
			}
			// Example: a sum of 54 gives 54 % 11 = 10 and then 10 % 10 = 0, so the tenth digit
			// must be 0.
			return sum % 11 % 10 == value[9] - 48;
		}
		if (length == 12)
		{
			int first = 0;
			int second = (value[10] - 48) * Weights[10];
			for (int i = 0; i < 10; i++)
			{
				first += (value[i] - 48) * Weights[i + 1];
				second += (value[i] - 48) * Weights[i];
			}
			// The eleventh digit must match before the twelfth is compared.
			if (first % 11 % 10 != value[10] - 48)
			{
				return false;
			}
			return second % 11 % 10 == value[11] - 48;
		}
		return false;
	}

	static RussianTaxpayerIdValidator()
	{
		Weights = new int[11]
		{
			3, 7, 2, 4, 10, 3, 5, 9, 4, 6,
			8
		};
	}
}

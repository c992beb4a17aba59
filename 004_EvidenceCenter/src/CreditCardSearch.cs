/*
 * Accepts a name only when its digits, ignoring all other characters, number 15 or 16 and pass the
 * Luhn checksum.
 */
using System.Linq;

public class CreditCardSearch : PredefinedSearchBase2
{
  public override string Name() => "Properties_Terms_CreditCards";
  public override string Pattern() => "Properties_Resources_SearchingForCreditCardNumbers";
  public override bool IsEnabled() => false;
  public override bool IsActive() => true;

  public override PredefinedSearchEnum Preset() => PredefinedSearchEnum.CreditCard;

  public override bool TryResolve(string trimmedLowercaseName, NameOrdinalPair context)
  {
    int[] digits = context.Name.Where(char.IsDigit).Select(c => c - '0').ToArray();
    if (digits.Length < 15)
    {
      return false;
    }
    if (digits.Length > 16)
    {
      return false;
    }

    int sum = 0;
    // Doubles every second digit counting back from the last digit, which is never doubled.
    bool dual = digits.Length % 2 == 1;

    foreach (int j in digits)
    {
      dual = !dual;
      if (!dual)
      {
        sum += j;
        continue;
      }

      // Adds the digit sum of twice j: for 7, 7/5 + 14%10 = 1 + 4 = 5.
      sum += j / 5 + j * 2 % 10;
    }
    return sum % 10 == 0;
  }
}

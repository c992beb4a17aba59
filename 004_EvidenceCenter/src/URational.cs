/*
 * Unsigned counterpart of Rational that tolerates short input. Fewer than eight bytes leaves both
 * parts zero, and FormatWithSeparator then renders that pair as an empty string.
 */
using System;

internal sealed class URational
{
  private const int BytesPerPart = 4;
  private readonly uint numerator;
  private readonly uint denominator;

  public URational(byte[] data, bool byteOrder)
  {
    if (data.Length < 2 * BytesPerPart)
    {
      return;
    }
    byte[] numeratorBytes = new byte[BytesPerPart];
    byte[] denominatorBytes = new byte[BytesPerPart];
    Array.Copy((Array) data, 0, (Array) numeratorBytes, 0, BytesPerPart);
    Array.Copy((Array) data, BytesPerPart, (Array) denominatorBytes, 0, BytesPerPart);
    this.numerator = PictureData.ReadUInt32(numeratorBytes, 0, byteOrder);
    this.denominator = PictureData.ReadUInt32(denominatorBytes, 0, byteOrder);
  }

  public double ToDouble()
  {
    // Rounds to two decimals, so 7/4 gives 1.75. The zero state left by short input is 0/0, which
    // gives NaN.
    return Math.Round((double) this.numerator / (double) this.denominator, 2);
  }

  public override string ToString()
  {
    return this.FormatWithSeparator("/");
  }

  public string FormatWithSeparator(string separator)
  {
    // Only the pair where both parts are zero is blanked, so 0/5 still prints as "0/5".
    if (this.numerator == 0 && this.denominator == 0)
      return string.Empty;
    return this.numerator.ToString() + separator + this.denominator.ToString();
  }
}

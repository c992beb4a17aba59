/*
 * Holds a signed 32-bit numerator and denominator read from the first eight bytes in the given
 * byte order, and renders them as text or as a rounded double.
 */
using System;

public sealed class Rational
{
  private readonly int numerator;
  private readonly int denominator;

  public Rational(byte[] data, bool byteOrder)
  {
    byte[] numeratorBytes = new byte[4];
    byte[] denominatorBytes = new byte[4];
    Array.Copy((Array) data, 0, (Array) numeratorBytes, 0, 4);
    Array.Copy((Array) data, 4, (Array) denominatorBytes, 0, 4);
    this.numerator = PictureData.ReadInt32(numeratorBytes, 0, byteOrder);
    this.denominator = PictureData.ReadInt32(denominatorBytes, 0, byteOrder);
  }

  public double ToDouble()
  {
    // Rounded to two decimals, so 1/3 gives 0.33. A zero denominator yields infinity or NaN rather
    // than an exception.
    return Math.Round(Convert.ToDouble(this.numerator) / Convert.ToDouble(this.denominator), 2);
  }

  public string FormatWithSeparator(string separator)
  {
    return this.numerator.ToString() + separator + this.denominator.ToString();
  }

  public override string ToString()
  {
    return this.FormatWithSeparator("/");
  }
}

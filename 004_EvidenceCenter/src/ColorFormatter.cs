/// <summary>
/// Formats the red, green and blue bytes of a packed ARGB integer with an encoded format string,
/// leaving out alpha.
/// </summary>
public static class ColorFormatter
{
	public const int AlphaMask = -16777216;

	public static string ToHexRgb(int argb)
	{
		return string.Format(ProfileHolder.DecodeString("604FCF", 5), argb.ExtractByte(16), argb.ExtractByte(8), argb.ExtractByte());
	}

	private static byte ExtractByte(this int value, int shift = 0)
	{
		return (byte)(((shift > 0) ? (value >> shift) : value) & 0xFF);
	}
}

/*
 * Scales a byte count to the largest unit it reaches and pairs the value with a unit name, both
 * taken from tables filled in the static constructor. ScaleBytes returns the number and name as a
 * tuple, and FormatScaled turns that tuple into text.
 */
using System;

public static class FileSize2
{
	public const long BytesPerKilobyte = 1024L;

	public const long BytesPerMegabyte = 1048576L;

	public const long BytesPerGigabyte = 1073741824L;

	public const long BytesPerTerabyte = 1099511627776L;

	public const string BytesUnit = "Bytes";

	public const string SizeFormat = "{0:0.#} {1}";

	private static readonly long[] UnitSizes;

	public static readonly string[] UnitNames;

	[Obsolete("Returns unlocalized string. May only be used where localization is not possible. Consider using LocalizedFileSizeHelper instead.", false)]
	public static string FormatScaled(Tuple<double, string> scaled)
	{
		return string.Format(ProfileHolder.DecodeString("0F5C5150073D595714071753571E59", 19), scaled.Item1, scaled.Item2);
	}

	[Obsolete("Returns unlocalized string. May only be used where localization is not possible. Consider using LocalizedFileSizeHelper instead.", false)]
	public static Tuple<double, string> ScaleBytes(long bytes)
	{
		// Negative counts are treated as zero.
		if (bytes < 0)
		{
			bytes = 0L;
		}
		if (bytes == 0)
		{
			return new Tuple<double, string>(0.0, ProfileHolder.DecodeString("0F5C5150", 8));
		}
		string[] names = UnitNames;
		// Starts at the largest unit, and UnitNames[index] goes with UnitSizes[index - 1].
		// Example: 1,572,864 fails the TB and GB checks, meets UnitSizes[1] at index 2 and gives
		// 1.5 with names[2].
		int index = names.Length - 1;
		while (index > 0)
		{
			long unitSize = UnitSizes[index - 1];
			if (bytes >= unitSize)
			{
				return new Tuple<double, string>((double)bytes / (double)unitSize, names[index]);
			}
			index--;
		}
		// Counts from 1 to 1023 stay unscaled and reuse the zero case's name.
		return new Tuple<double, string>((double)bytes, ProfileHolder.DecodeString("0F5C5150", 8));
	}

	static FileSize2()
	{
		// UnitSizes has one entry fewer than UnitNames because name 0 stands for plain bytes,
		// which need no divisor.
		UnitSizes = new long[4] { 1024L, 1048576L, 1073741824L, 1099511627776L };
		UnitNames = new string[5] { ProfileHolder.DecodeString("375744580C0F1A561C58", 16), ProfileHolder.DecodeString("375744620B0F1C501E01", 16), ProfileHolder.DecodeString("375744600A09165E1D5D", 16), ProfileHolder.DecodeString("375744560F0B08", 16), ProfileHolder.DecodeString("375744580C0F1A561C58", 16) };
	}
}

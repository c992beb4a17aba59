using System;

/// <summary>
/// Rounds layout sizes to whole units, halves away from zero.
/// </summary>
internal static class MathHelper
{
	public static int RoundToInt(double value)
	{
		return (int)Math.Round(value, MidpointRounding.AwayFromZero);
	}
}

public partial class RecordEntry
{
	protected static bool CanFitWithHeader(int A_0, int A_1)
	{
		return IsRangeWithin(A_0, A_1, 8);
	}

	/// <summary>
	/// True when A_2 bytes at offset A_1 end within length A_0; negative sizes fail.
	/// </summary>
	protected static bool IsRangeWithin(int A_0, int A_1, int A_2)
	{
		if (A_2 < 0)
		{
			return false;
		}
		return A_1 + A_2 <= A_0;
	}

	protected static int AddTwo(int A_0)
	{
		return A_0 + 2;
	}

	protected static int AddFour(int A_0)
	{
		return A_0 + 4;
	}

	protected static int AddEight(int A_0)
	{
		return A_0 + 8;
	}

	protected static int AddWithTwoOverhead(int A_0, int A_1)
	{
		return A_0 + A_1 + 2;
	}

	protected static int DoubleMinusTwo(int A_0)
	{
		// 5 gives 8.
		return A_0 * 2 - 2;
	}
}

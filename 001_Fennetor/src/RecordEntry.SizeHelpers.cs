public partial class RecordEntry
{
	/// <summary>
	/// Checks that an 8-byte header starting at offset ends within length, using IsRangeWithin;
	/// e.g. length 16 accepts offsets up to 8.
	/// </summary>
	protected static bool CanFitWithHeader(int length, int offset)
	{
		return IsRangeWithin(length, offset, 8);
	}

	/// <summary>
	/// True when size bytes at offset end within length; negative sizes fail.
	/// </summary>
	protected static bool IsRangeWithin(int length, int offset, int size)
	{
		if (size < 0)
		{
			return false;
		}
		return offset + size <= length;
	}

	protected static int AddTwo(int value)
	{
		return value + 2;
	}

	protected static int AddFour(int value)
	{
		return value + 4;
	}

	protected static int AddEight(int value)
	{
		return value + 8;
	}

	/// <summary>
	/// Returns offset plus size plus two extra bytes, e.g. offset 10 and size 6 give 18.
	/// </summary>
	protected static int AddWithTwoOverhead(int offset, int size)
	{
		return offset + size + 2;
	}

	/// <summary>
	/// For example, 5 gives 8 and 1 gives 0.
	/// </summary>
	protected static int DoubleMinusTwo(int value)
	{
		return value * 2 - 2;
	}
}

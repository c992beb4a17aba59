/*
 * Converts a 64-bit Windows FILETIME count of 100-ns ticks, given as two 32-bit halves or as hex
 * text, into whole seconds plus nanoseconds since 1970. The constructor decodes once and keeps the
 * halves. GetTimestamp and the string methods all work from the decoded seconds and nanoseconds.
 */
using System;
using System.Globalization;

public class FileTime : ITimestamped
{
	/// <summary>
	/// FILETIME tick count at 1970-01-01 UTC. Subtracting it rebases ticks from 1601 to the Unix
	/// epoch.
	/// </summary>
	private const long UnixEpochFileTime = 116444736000000000L;

	private const long TicksPerSecond = 10000000L;

	private static readonly DateTimeFormatInfo DisplayFormat;

	private static readonly DateTimeFormatInfo AlternateFormat;

	private long nanoseconds;

	private long seconds;

	private long lowPart;

	private long highPart;

	[NonSerialized]
	internal string label;

	public virtual long Nanoseconds()
	{
		return nanoseconds;
	}

	public virtual long TotalMilliseconds()
	{
		// Example: 1 second and 500,000,000 ns gives 1500.
		return seconds * 1000 + nanoseconds / 1000000;
	}

	public virtual long Milliseconds()
	{
		return nanoseconds / 1000000;
	}

	public virtual long SubMillisecondNanos()
	{
		return nanoseconds % 1000000;
	}

	public virtual long HighWord()
	{
		return highPart;
	}

	public virtual long LowWord()
	{
		return lowPart;
	}

	public virtual DateTime GetTimestamp()
	{
		DateTime result;
		DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		try
		{
			// Values too large for DateTime throw here and fall back to the 1970 epoch itself.
			result = dateTime.AddMilliseconds(TotalMilliseconds());
		}
		catch (ArgumentOutOfRangeException)
		{
			result = dateTime;
		}
		return result;
	}

	public FileTime(long low, long high)
	{
		lowPart = low;
		highPart = high;
		Decode(low, high);
	}

	private void Decode(long low, long high)
	{
		// For a zero count, both fields are left at 0. Otherwise, ticks are rebased and split. For
		// example, epoch+15,000,000 ticks gives remainder 5,000,000, so nanoseconds are
		// 500,000,000 and seconds are 1. Times before 1970 clamp both fields to 0.
		long num = (high << 32) + low;
		if (num == 0)
		{
			seconds = 0L;
			return;
		}
		num -= UnixEpochFileTime;
		long remainder = num % TicksPerSecond;
		num /= TicksPerSecond;
		nanoseconds = remainder * 100;
		if (num < 0)
		{
			num = 0L;
			nanoseconds = 0L;
		}
		seconds = num;
	}

	public static string FormatDateTime(DateTimeFormatInfo format, DateTime value)
	{
		return value.ToString(format.FullDateTimePattern, format);
	}

	public override string ToString()
	{
		return FormatDateTime(DisplayFormat, GetTimestamp());
	}

	/// <summary>
	/// Gives the same output as ToString and ToLongString.
	/// </summary>
	public virtual string ToDisplayString()
	{
		return FormatDateTime(DisplayFormat, GetTimestamp());
	}

	public virtual string ToLongString()
	{
		return FormatDateTime(DisplayFormat, GetTimestamp());
	}

	public static FileTime FromHexBigEndian(string value)
	{
		// Expects at least 16 hex characters. Each 8-character half is byte-swapped, for example
		// "01020304" to 0x04030201. The first half becomes the low word and the second half the
		// high word.
		long num = Convert.ToInt64(value.Substring(0, 8), 16);
		num = ((num & 0xFF) << 24) | ((num & 0xFF00) << 8) | ((num & 0xFF0000) >> 8) | ((num >> 24) & 0xFF);
		long num2 = Convert.ToInt64(value.Substring(8, 8), 16);
		num2 = ((num2 & 0xFF) << 24) | ((num2 & 0xFF00) << 8) | ((num2 & 0xFF0000) >> 8) | ((num2 >> 24) & 0xFF);
		return new FileTime(num, num2);
	}

	public static FileTime ParseHex(string value)
	{
		long num = Convert.ToInt64(value, 16);
		// Splits one 64-bit hex value into its low and high 32 bits.
		long low = num & 0xFFFFFFFFu;
		long high = (num & -4294967296L) >> 32;
		return new FileTime(low, high);
	}

	public override bool Equals(object obj)
	{
		if (!(obj is FileTime))
		{
			return false;
		}
		var other = (FileTime)obj;
		// Compares the decoded values, so distinct raw counts that clamp to zero are equal. The
		// hash below combines the same two fields.
		if (other.seconds != seconds)
		{
			return false;
		}
		if (other.nanoseconds != nanoseconds)
		{
			return false;
		}
		return true;
	}

	public override int GetHashCode()
	{
		return seconds.GetHashCode() ^ nanoseconds.GetHashCode();
	}

	static FileTime()
	{
		int length = 11;
		DisplayFormat = new DateTimeFormatInfo
		{
			FullDateTimePattern = ProfileHolder.DecodeString("۬ۦۦۤۤ۟ۛ۫ۘۘۡ۞ۥۡۘ۟۬ۜۘۥۦۤۥۡۡۥۛۦۜۗۨۜۦۚۚۤۦۜۚۘۘۘۨ۞۫۠۠۞ۡۨۘۚۘۦۤۜۤۨۖۤۙۨ۫۟ۦۦۚۚۙۛۤۤۜۘۘۥۥۢۢۚ۫۟۫ۤۨۤ۬ۜۘ", length)
		};
		AlternateFormat = new DateTimeFormatInfo
		{
			FullDateTimePattern = ProfileHolder.DecodeString("ۚۨ۫ۜ۫ۨۢۙۤۙۚۚ۫ۘۘۜۡۚۢۘۡ۠۟ۚۙۚۜۙۜۡۘۤۧۦۘ۠۫ۘۨۦۜۜۚۘۘ۟ۖۙۚۥۜۙ۠ۙۘۘۦۛۛۙۤۤۨۗۨۘۨۗۢۚۨۡۚ۠۠۠ۘۘۘۤۤۨۚۤ۟۠ۘۘۛۦۨ۠۠۠۬ۨ۠ۨۘۨۥۘۤۦۘۦ۞", length)
		};
	}
}

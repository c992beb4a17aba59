/*
 * Turns a packed DOS date word and time word into calendar fields, and from those into a UTC
 * DateTime that is formatted for display. The constructor decodes both words once and stores the
 * clamped fields. GetTimestamp then checks the fields before building the DateTime. ToString
 * formats that result with a pattern set up in the static constructor.
 */
using System;
using System.Globalization;

public sealed class DosDateTime : ITimestamped
{
	private static readonly DateTimeFormatInfo DisplayFormat;

	private static readonly DateTimeFormatInfo AlternateFormat;

	private readonly int date;

	private readonly int time;

	private int month;

	private int hour;

	private int second;

	private int day;

	private int minute;

	private int year;

	[NonSerialized]
	internal string text;

	public DosDateTime(int date, int time)
	{
		this.date = date;
		this.time = time;
		DecodeTime();
		DecodeDate();
	}

	private int Clamp(int value, int min, int max)
	{
		return Math.Max(min, Math.Min(value, max));
	}

	private void DecodeTime()
	{
		// The time word holds seconds/2 in bits 0–4, minutes in bits 5–10 and hours in bits 11–15.
		// For example, 0x6A5B gives hour 13, minute 18 and second 27*2=54. A seconds field of 31
		// would give 62, which is clamped to 59.
		second = Clamp((time & 0x1F) * 2, 0, 59);
		minute = Clamp((time & 0x7E0) >> 5, 0, 59);
		hour = Clamp((time & 0xF800) >> 11, 0, 23);
	}

	private void DecodeDate()
	{
		// The date word holds the day in bits 0–4, the month in bits 5–8 and the year offset from
		// 1980 in bits 9–15. A zero day or month is raised to 1.
		day = Clamp(date & 0x1F, 1, 31);
		month = Clamp((date & 0x1E0) >> 5, 1, 12);
		year = Clamp(((date & 0xFE00) >> 9) + 1980, 1, 9999);
	}

	private bool IsDosEpoch
	{
		get
		{
			return hour == 0 && minute == 0 && second == 0 && day == 1 && month == 1 && year == 1980;
		}
	}

	public DateTime GetTimestamp()
	{
		// Clamping still allows a day such as 31 February, which would throw in the DateTime
		// constructor. That case, and the all-zero 1980-01-01 00:00:00 value, both return the
		// parser's default.
		if (DateTime.DaysInMonth(year, month) < day || IsDosEpoch)
		{
			return DateParser.DefaultValue();
		}
		return new DateTime(year, month, day, hour, minute, second, DateTimeKind.Utc);
	}

	private static string FormatDateTime(DateTimeFormatInfo format, DateTime value)
	{
		return value.ToString(format.FullDateTimePattern, format);
	}

	public override string ToString()
	{
		return FormatDateTime(DisplayFormat, GetTimestamp());
	}

	public override bool Equals(object obj)
	{
		// Equality compares the raw words, not the decoded fields.
		if (!(obj is DosDateTime))
		{
			return false;
		}
		var other = (DosDateTime)obj;
		if (other.date != date)
		{
			return false;
		}
		if (other.time != time)
		{
			return false;
		}
		return true;
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	static DosDateTime()
	{
		int length = 10;
		DisplayFormat = new DateTimeFormatInfo
		{
			FullDateTimePattern = ProfileHolder.DecodeString("۬۬ۥۛ۟ۦۘۘۚۚۧۛۨۢۧۤۡۢۛۧۤۘۦ۟ۙۙۦ۠۞ۖۧۛۦ۠ۚۘۢۜۘۜۜۜۨۛ۞ۜۢ۫ۧۧۦۢۤۤۤۘۜۢۜۢۧۥۢۚۥۢۤۧ", length)
		};
		AlternateFormat = new DateTimeFormatInfo
		{
			FullDateTimePattern = ProfileHolder.DecodeString("۫ۦۛۘۨ۬۟ۘۜۛ۫ۘۨۘۧۤ۫۠ۦۚۧۧۥۦۨۙ۠ۥۙۜۢۖۚۘ۟ۧۧۜۢۢۢۙۧۢۢۘۥۨۧۤۙۧۥۢۨۧۘۤۤۨۦ۞ۦ۞ۜۘۜۚۧۢۨۤ۝ۜۨۘۥۨۧۘ۟ۜۢۙۚۗۗۥۤۧۘۚۜۧۘۤۡۘ۟ۚ۫ۚ۫", length)
		};
	}
}

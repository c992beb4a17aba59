/*
 * Text helpers for contact and date data: SanitizeCore filters phone-style text for two
 * SanitizeText overloads, the contact setters fill a primary field and then a secondary one, and
 * TryParseSegments formats a dash-led pair of numbers through FormatPadded and PadNumber.
 */
using System;
using System.Linq;
using System.Text;
using EvidenceCenter.Base;

public static class TextHelpers
{
	public const string OriginIdKey = "OriginId";

	private const char SegmentSeparator = '-';

	private const int MinDay = 1;

	private const int MinMonth = 1;

	private const string ListSeparator = ", ";

	public const KeyAbstractionType DefaultAbstraction = (KeyAbstractionType)96;

	public static bool IsSupportedKind(ReportLevel kind)
	{
		if (kind == ReportLevel.Code6)
		{
			return false;
		}
		return kind != ReportLevel.Code7;
	}

	public static string DisplayCode()
	{
		int index = 9;
		return ResourceLookup.Not(ResourceLookup.Or(ResourceLookup.Equal(ProfileHolder.DecodeString("", index), 6), ResourceLookup.Equal(ProfileHolder.DecodeString("", index), 7)));
	}

	public static string SanitizeText(string text, int minLength = -1)
	{
		return SanitizeCore(text, false, minLength);
	}

	/// <summary>
	/// A call with only text binds to this overload rather than the optional-parameter one, so
	/// letters are kept; passing minLength drops letters.
	/// </summary>
	public static string SanitizeText(string text)
	{
		return SanitizeCore(text, true, -1);
	}

	private static string SanitizeCore(string text, bool allowLetters, int minLength = -1)
	{
		// Null or empty input gives null, and any result must be longer than minLength, so the
		// default of -1 lets even an empty result through.
		if (string.IsNullOrEmpty(text))
		{
			return null;
		}
		StringBuilder stringBuilder = null;
		char plus = '+';
		char[] extraChars = new char[2]
		{
			'#',
			'*'
		};
		int start = 0;
		bool leading = true;
		for (int i = 0; i < text.Length; i++)
		{
			char ch = text[i];
			if (leading && char.IsWhiteSpace(ch))
			{
				start++;
				continue;
			}
			leading = false;
			// Kept characters are digits, '#', '*', letters when allowed, and '+' only as the
			// first non-space character.
			if (char.IsDigit(ch) || ch == plus || extraChars.Contains(ch) || (char.IsLetter(ch) & allowLetters))
			{
				if (stringBuilder != null)
				{
					stringBuilder.Append(ch);
				}
			}
			else if (stringBuilder == null)
			{
				// The builder starts at the first rejected character, seeded with the text
				// accepted after the leading spaces, so "+1 (555)" becomes "+1555"; if nothing is
				// rejected, the input is returned with its leading spaces.
				stringBuilder = new StringBuilder(text, start, i - start, text.Length - 1 - start);
			}
			// From here on plus is '0', which is already a digit, so any later '+' is dropped.
			plus = '0';
		}
		if (stringBuilder != null)
		{
			if (stringBuilder.Length > minLength)
			{
				return stringBuilder.ToString();
			}
			return null;
		}
		if (text.Length > minLength)
		{
			return text;
		}
		return null;
	}

	/// <summary>
	/// Fills Phone1 if it is empty; otherwise a value that differs from Phone1 overwrites Phone2.
	/// </summary>
	public static void SetContactField(IContact contact, string value)
	{
		string text = contact.Phone1;
		if (string.IsNullOrEmpty(text))
		{
			contact.Phone1 = value;
			return;
		}
		if (!TextUtil.AreEqual(text, value))
		{
			contact.Phone2 = value;
		}
	}

	public static void SetContactEmail(IContact contact, string value)
	{
		string email = contact.Email;
		if (string.IsNullOrEmpty(email))
		{
			contact.Email = value;
			return;
		}
		if (!TextUtil.AreEqual(email, value))
		{
			contact.Email2 = value;
		}
	}

	/// <summary>
	/// For "-5-12", 5 is the month and 12 is the day; extra segments are ignored, and true is
	/// returned even if FormatPadded gives an empty string.
	/// </summary>
	public static bool TryParseSegments(string text, out string result)
	{
		result = string.Empty;
		if (string.IsNullOrWhiteSpace(text))
		{
			return false;
		}
		if (text[0] != SegmentSeparator)
		{
			return false;
		}
		string[] array = text.TrimStart(new char[1]
		{
			SegmentSeparator
		}).Split(new char[1]
		{
			SegmentSeparator
		});
		if (array.Length < 2)
		{
			return false;
		}
		string first = array[0];
		int second;
		if (!int.TryParse(array[1], out second))
		{
			return false;
		}
		int firstValue;
		if (!int.TryParse(first, out firstValue))
		{
			return false;
		}
		result = FormatPadded(second, firstValue);
		return true;
	}

	public static string FormatPadded(int day, int month)
	{
		int index = 6;
		if (!IsValidDay(day) || !IsValidMonth(month))
		{
			return string.Empty;
		}
		string text = PadNumber(day);
		return PadNumber(month) + ProfileHolder.DecodeString("", index) + text;
	}

	/// <summary>
	/// An out-of-range day or month falls back to 1, but day 31 with month 4 passes the checks and
	/// the DateTime constructor then throws.
	/// </summary>
	public static DateTime BuildDate(int day, int month, int year)
	{
		int dayValue = IsValidDay(day) ? day : MinDay;
		int monthValue = IsValidMonth(month) ? month : MinMonth;
		return new DateTime(year, monthValue, dayValue);
	}

	private static bool IsValidDay(int day)
	{
		if (day < MinDay)
		{
			return false;
		}
		return day <= 31;
	}

	private static bool IsValidMonth(int month)
	{
		if (month < MinMonth)
		{
			return false;
		}
		return month <= 12;
	}

	private static string PadNumber(int value)
	{
		int index = 4;
		string text = TextUtil.ToInvariantString(value);
		// Only one-character strings get the prefix, so 7 is padded and 12 is not.
		if (text.Length == 1)
		{
			return ProfileHolder.DecodeString("", index) + text;
		}
		return text;
	}

	public static string JoinPair(string first, string second)
	{
		int index = 10;
		return TextUtil.Join(ProfileHolder.DecodeString("", index), new string[2]
		{
			first,
			second
		});
	}
}

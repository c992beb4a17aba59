/*
 * Numbered format codes, one byte each, running 0 to 20 without gaps.
 */
using System;

public enum ContentFormat : byte
{
	Code0 = 0,
	Code1 = 1,
	Code2 = 2,
	Code3 = 3,
	Code4 = 4,
	Code5 = 5,
	Code6 = 6,
	Code7 = 7,
	Code8 = 8,
	Code9 = 9,
	Code10 = 10,
	Code11 = 11,
	Code12 = 12,
	/// <summary>
	/// Members 13–15 keep their numbers occupied, and any use of them is flagged as obsolete.
	/// </summary>
	[Obsolete("Reserved to preserve values in database")]
	Code13 = 13,
	[Obsolete("Reserved to preserve values in database")]
	Code14 = 14,
	[Obsolete("Reserved to preserve values in database")]
	Code15 = 15,
	Code16 = 16,
	Code17 = 17,
	Code18 = 18,
	Code19 = 19,
	CallEntry = 20
}

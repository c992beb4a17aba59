/*
 * Builds full DateTimes from time-of-day strings placed on a reference date. It keeps repeated
 * results distinct by adding 1, 2, … milliseconds. The counter and last timestamp are shared by
 * ParseTimestamp and NextTimestamp, so the order of calls sets the offsets.
 */
using System;

public sealed class SequencedClock
{
	private readonly Action<string> log;

	private DateTime referenceDate = DateParser.DefaultValue();

	private DateTime lastTimestamp = DateParser.DefaultValue();

	private int counter;

	private bool hasReference;

	[NonSerialized]
	internal string label;

	public SequencedClock(Action<string> log)
	{
		this.log = log;
	}

	public void SetReference(string value)
	{
		// Unparseable input leaves any earlier reference unchanged.
		if (!DateParser.TryParseFlexible(value, out var parsed))
		{
			return;
		}
		referenceDate = parsed;
		hasReference = true;
	}

	public DateTime ParseTimestamp(string value)
	{
		EnsureReference();
		if (!TimeSpan.TryParse(value, out var timeOfDay))
		{
			log($"Incorrect timestamp {value} set to year 1970");
			// On a parse failure, the previous timestamp's offset from the reference is reused.
			timeOfDay = lastTimestamp - referenceDate;
		}
		DateTime result = referenceDate.Date + timeOfDay;
		if (result < referenceDate)
		{
			result = referenceDate;
		}
		// Repeats are offset but not stored. So "10:00:00" parsed three times gives 10:00:00, then
		// .001, then .002.
		if (result == lastTimestamp)
		{
			return result.AddMilliseconds(NextOffset());
		}
		lastTimestamp = result;
		counter = 0;
		return result;
	}

	private int NextOffset()
	{
		counter = counter + 1;
		return counter;
	}

	public DateTime NextTimestamp()
	{
		EnsureReference();
		if (lastTimestamp < referenceDate)
		{
			lastTimestamp = referenceDate;
		}
		// Offsets continue the same counter, which ParseTimestamp resets only when it sees a new
		// time.
		return lastTimestamp.AddMilliseconds(NextOffset());
	}

	private void EnsureReference()
	{
		// Logs only once, then keeps the default reference date.
		if (hasReference)
		{
			return;
		}
		log(ProfileHolder.DecodeString("۫۠ۧۡ۞ۨۢۡۨ۞ۧۛ۟ۦ۞۟ۤۚۚۘۨۮۜ۠۟۬۠ۛۥۙۡۤۧۘۡۥۚۜۢۘۥۤۢۤۤ۝ۚۤۤ۝ۥۥۛۙ۝ۘۚۛ۝ۤۧۤۛۤۤۢ۟ۨ۬۞ۢۘ۞ۤۜۥۜۢۥۚ", 6));
		hasReference = true;
	}
}

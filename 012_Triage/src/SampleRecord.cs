/*
 * Groups a record's entries, bounds and border specs with a sample list parsed from a
 * space-separated string, plus a score derived from the entry count.
 */
using System.Collections.Generic;
using System.Linq;

internal class SampleRecord
{
	private EntryCollection entries = new EntryCollection();

	/// <summary>
	/// Ten points per entry, so three entries score 30.
	/// </summary>
	public double Score() => Entries.Count * 10;

	public EntryCollection Entries
	{
		get => entries;
		set => entries = value;
	}

	public BorderSpec Anchor
	{
		get => anchor;
		set => anchor = value;
	}

	private BorderSpec anchor;

	public string RawValues
	{
		get => rawValues;
		set
		{
			rawValues = value;
			// Reparses on every set, and a piece that float.Parse rejects throws after rawValues
			// is updated but before Samples is replaced.
			Samples = rawValues.Split(' ').Select(s => float.Parse(s)).ToList();
		}
	}

	private string rawValues;

	public List<float> Samples
	{
		get => samples;
		private set => samples = value;
	}

	private List<float> samples;

	public Bounds Start
	{
		get => start;
		set => start = value;
	}

	private Bounds start;

	public Bounds End
	{
		get => end;
		set => end = value;
	}

	private Bounds end;

	public BorderSpec Alternate
	{
		get => alternate;
		set => alternate = value;
	}

	private BorderSpec alternate;

	public int Count
	{
		get => count;
		set => count = value;
	}

	private int count;
}

/*
 * Holds descriptive data for a hardware key exposed as a HardwareKeyAbstraction. The constructor
 * fills name, category, title, creation time and time zone through the setters, which can change
 * them later; the time zone object, ordinal, entries, profiles and identifier stay fixed after
 * construction.
 */
using System;
#nullable enable

public sealed class HardwareKeyRecord : KeyBase, IKeyAbstraction
{
	private string title;

	private string category;

	private DateTime createdAt;

	private string name;

	private readonly TimeZoneInfo timeZone;

	private readonly int ordinal;

	private string timeZoneId;

	[NonSerialized]
	internal string cachedValue;

	private readonly System.Collections.Generic.IReadOnlyList<KeyEntry> entries = new System.Collections.Generic.List<KeyEntry>();

	private readonly System.Collections.Generic.IReadOnlyList<IProfile> profiles = new System.Collections.Generic.List<IProfile>();

	private readonly Guid identifier = Guid.Empty;

	public KeyAbstractionType KeyAbstractionType => KeyAbstractionType.HardwareKeyAbstraction;

	/// <summary>
	/// Every instance reports -1 rather than a stored id.
	/// </summary>
	public int Id => -1;

	public int GetPriority()
	{
		return 0;
	}

	public string GetTitle()
	{
		return title;
	}

	public void SetTitle(string value)
	{
		title = value;
	}

	public string GetCategory()
	{
		return category;
	}

	public void SetCategory(string value)
	{
		category = value;
	}

	public DateTime GetCreatedAt()
	{
		return createdAt;
	}

	public void SetCreatedAt(DateTime value)
	{
		createdAt = value;
	}

	public System.Collections.Generic.IReadOnlyList<KeyEntry> GetEntries()
	{
		return entries;
	}

	public string GetName()
	{
		return name;
	}

	public void SetName(string value)
	{
		name = value;
	}

	public System.Collections.Generic.IReadOnlyList<IProfile> GetProfiles()
	{
		return profiles;
	}

	public TimeZoneInfo GetTimeZone()
	{
		return timeZone;
	}

	public int GetOrdinal()
	{
		return ordinal;
	}

	public string GetTimeZoneId()
	{
		return timeZoneId;
	}

	public void SetTimeZoneId(string value)
	{
		timeZoneId = value;
	}

	public Guid GetIdentifier()
	{
		return identifier;
	}

	public HardwareKeyRecord(string name, string description, string serial, TimeZoneInfo TimeZoneInfo)
	{
		SetName(name);
		// The description argument becomes the category and serial becomes the title.
		SetCategory(description);
		// Local machine time from DateTime.Now, not a time in the passed zone.
		SetCreatedAt(DateTime.Now);
		SetTitle(serial);
		timeZone = TimeZoneInfo;
		// A null TimeZoneInfo throws here, and a later SetTimeZoneId can make the id differ from
		// timeZone.
		SetTimeZoneId(TimeZoneInfo.Id);
	}
}

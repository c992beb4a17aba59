using System;

/// <summary>
/// The open case as the reports see it: its time zone.
/// </summary>
public sealed class CaseInfo
{
	private readonly TimeZoneInfo timeZone;

	public CaseInfo(TimeZoneInfo timeZone)
	{
		this.timeZone = timeZone;
	}

	/// <summary>
	/// The case's time zone.
	/// </summary>
	public TimeZoneInfo bt()
	{
		return timeZone;
	}
}

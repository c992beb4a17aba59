/*
 * Converts DateTime values between UTC and a time zone, always returning Unspecified kind.
 * Instance methods use the constructor's zone; static methods take a given zone, else the current
 * session's zone, else the machine's local zone. Default values pass through unchanged, and a null
 * zone yields the parser default.
 */
using System;

public class TimeZoneConverter
{
	private readonly TimeZoneInfo timeZone;

	[NonSerialized]
	internal string cacheKey;

	public TimeZoneConverter(TimeZoneInfo zone)
	{
		timeZone = zone;
	}

	private static DateTime ConvertToUtc(TimeZoneInfo zone, DateTime value)
	{
		if (zone == null)
		{
			return DateParser.DefaultValue();
		}
		if (EvidenceCenter.Base.Time.TimeFormatHelper.IsDefault(value))
		{
			return value;
		}
		// Only Unspecified values are read as wall-clock times in zone; Utc values return as-is,
		// and Local values convert through the machine's zone, ignoring zone.
		DateTimeKind kind = value.Kind;
		if (kind == DateTimeKind.Utc)
		{
			return value;
		}
		if (kind == DateTimeKind.Local)
		{
			return value.ToUniversalTime();
		}
		return TimeZoneInfo.ConvertTime(value, zone, TimeZoneInfo.Utc);
	}

	public DateTime ToUtcUnspecified(DateTime value)
	{
		return ConvertToUtcUnspecified(timeZone, value);
	}

	private static DateTime ConvertFromUtc(TimeZoneInfo zone, DateTime value)
	{
		if (zone == null)
		{
			return DateParser.DefaultValue();
		}
		if (EvidenceCenter.Base.Time.TimeFormatHelper.IsDefault(value))
		{
			return value;
		}
		// A Local value is moved to UTC first, because ConvertTime rejects a Local value whose
		// stated source zone is UTC.
		if (value.Kind == DateTimeKind.Local)
		{
			value = value.ToUniversalTime();
		}
		return TimeZoneInfo.ConvertTime(value, TimeZoneInfo.Utc, zone);
	}

	public DateTime FromUtcUnspecified(DateTime value)
	{
		return ConvertFromUtcUnspecified(timeZone, value);
	}

	private static DateTime ConvertToUtcUnspecified(TimeZoneInfo zone, DateTime value)
	{
		// The ticks stay as converted; only the Utc or Local flag is dropped.
		return DateTime.SpecifyKind(ConvertToUtc(zone, value), DateTimeKind.Unspecified);
	}

	private static DateTime ConvertFromUtcUnspecified(TimeZoneInfo zone, DateTime value)
	{
		return DateTime.SpecifyKind(ConvertFromUtc(zone, value), DateTimeKind.Unspecified);
	}

	private static TimeZoneInfo ResolveTimeZone(TimeZoneInfo zone = null)
	{
		TimeZoneInfo result = zone;
		// This fallback means the static methods never pass a null zone onward.
		if (result == null)
		{
			IHistoryRecord session = AppServices.CurrentSession;
			if (session != null)
			{
				result = session.TimeZone();
			}
		}
		return result ?? TimeZoneInfo.Local;
	}

	public static DateTime ToSpecifiedZone(DateTime value, TimeZoneInfo zone = null)
	{
		return ConvertFromUtcUnspecified(ResolveTimeZone(zone), value);
	}

	public static DateTime ToUniversalFromZone(DateTime value, TimeZoneInfo zone = null)
	{
		return ConvertToUtcUnspecified(ResolveTimeZone(zone), value);
	}
}

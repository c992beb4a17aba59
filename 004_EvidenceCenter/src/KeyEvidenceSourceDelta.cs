using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Yields the searchable fields of a calendar event. Keys of any other kind yield nothing.
/// </summary>
internal sealed class KeyEvidenceSourceDelta : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		ICalendarEvent calendarEvent = key as ICalendarEvent;
		if (calendarEvent == null)
		{
			yield break;
		}
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime), calendarEvent.StartTimeUtc);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Recurrence, typeof(string), calendarEvent.Recurrence);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Organizer, typeof(string), calendarEvent.Organizer);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Location, typeof(string), calendarEvent.Location);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Description, typeof(string), calendarEvent.Description);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Notes, typeof(string), calendarEvent.Notes);
	}
}

/*
 * Two providers turn a profile key into a lazily produced sequence of (property, declared type,
 * value) triples. Each one yields nothing when the key is not the interface it handles. The event
 * log source reads a fixed set of entry fields and turns the nullable event type into a text
 * label. The favorite source yields a link and a name. Because both methods are iterators,
 * nothing, not even the cast of the key, runs until the caller enumerates, and each new
 * enumeration reads the object again.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class EventLogFieldSource : IProfileItemProvider
{
	/// <summary>
	/// Yields thirty triples in a fixed order, starting with the UTC write time. The Type element
	/// states the intended type of each value, and the value itself may be null for the nullable
	/// numeric fields.
	/// </summary>
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		IEventLogEntry entry = key as IEventLogEntry;
		// A null key or a key of another type both fail the as-cast, so the sequence ends empty
		// instead of throwing.
		if (entry == null)
		{
			yield break;
		}
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime), entry.WrittenTimeUtc);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventLogDescription, typeof(string), entry.Strings);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventLogSourceName, typeof(string), entry.SourceName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventLogComputerName, typeof(string), entry.ComputerName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventLogUserSid, typeof(string), entry.UserSid);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventLogId, typeof(long?), entry.EventId);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventChannel, typeof(string), entry.Channel);
		// The event type is emitted as label text rather than as the enum value, which is why its
		// declared type is string.
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventType, typeof(string), GetEventTypeName(entry.EventType));
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventCategory, typeof(int?), entry.EventCategory);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventQualifiers, typeof(uint?), entry.EventQualifiers);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventProcessName, typeof(string), entry.ProcessName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventTask, typeof(string), entry.Task);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventTaskName, typeof(string), entry.TaskName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventTaskContent, typeof(string), entry.TaskContent);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventLogonType, typeof(long?), entry.LogonType);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventLogonProcessName, typeof(string), entry.LogonProcessName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventServiceName, typeof(string), entry.ServiceName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventServiceFileName, typeof(string), entry.ServiceFileName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventCommandLine, typeof(string), entry.CommandLine);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventImage, typeof(string), entry.Image);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventImagePath, typeof(string), entry.ImagePath);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventIpAddress, typeof(string), entry.IpAddress);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventIpPort, typeof(string), entry.IpPort);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventObjectName, typeof(string), entry.ObjectName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventObjectType, typeof(string), entry.ObjectType);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventSubjectUserName, typeof(string), entry.SubjectUserName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventTargetUserName, typeof(string), entry.TargetUserName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventTargetName, typeof(string), entry.TargetName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventApplication, typeof(string), entry.Application);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EventWorkstationName, typeof(string), entry.WorkstationName);
	}

	/// <summary>
	/// Maps the nullable event type to a label: for example Option2 gives "Error" and Option7 gives
	/// "FailureAudit". A missing value gives an empty string, while any value outside Option0
	/// through Option8 gives null, so callers can get two different "no label" results.
	/// </summary>
	private static string GetEventTypeName(FilterMode? eventType)
	{
		if (!eventType.HasValue)
		{
			return string.Empty;
		}
		// The HasValue check above means this is the real value; the default from
		// GetValueOrDefault is never used here.
		FilterMode valueOrDefault = eventType.GetValueOrDefault();
		return valueOrDefault switch
		{
			FilterMode.Option0 => "Success", 
			FilterMode.Option1 => "Critical", 
			FilterMode.Option2 => "Error", 
			FilterMode.Option3 => "Warning", 
			FilterMode.Option4 => "Information", 
			FilterMode.Option5 => "Verbose", 
			FilterMode.Option6 => "SuccessAudit", 
			FilterMode.Option7 => "FailureAudit", 
			FilterMode.Option8 => "Unknown", 
			_ => null, 
		};
	}
}

internal sealed class FavoriteFieldSource : IProfileItemProvider
{
	/// <summary>
	/// Yields exactly two triples, the link and then the name, or nothing at all when the key is
	/// not an IFavorite.
	/// </summary>
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		IFavorite favorite = key as IFavorite;
		if (favorite == null)
		{
			yield break;
		}
		// The link is read through a method on the concrete FavoriteRecord type, so the favorite
		// is cast to it here. The name on the next line comes straight from the interface.
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Link, typeof(string), ((FavoriteRecord)favorite).GetLink());
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Name, typeof(string), favorite.Name);
	}
}

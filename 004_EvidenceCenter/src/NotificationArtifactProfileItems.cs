/*
 * Maps a notification artifact to six search entries: its date, launch argument, text, picture
 * paths, tag and application name, each tagged with a property and a value type. A key that is not
 * a notification artifact yields nothing.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class NotificationArtifactProfileItems : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		INotificationArtifactBase notification = key as INotificationArtifactBase;
		if (notification == null)
		{
			yield break;
		}
		// Unlike every other field here, the date is wrapped as a nullable and routed through
		// DateParser.ClampToSqlDateTime before it is emitted as the UTC time entry.
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime), DateParser.ClampToSqlDateTime(new DateTime?(notification.DateUtc)));
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.LaunchArgument, typeof(string), notification.LaunchArgument);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Text, typeof(string), notification.Text);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.PathsToPicture, typeof(string), notification.PathsToPictures);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Tag, typeof(string), notification.Tag);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ApplicationName, typeof(string), notification.ApplicationName);
	}

	public NotificationArtifactProfileItems()
	{
	}
}

/*
 * Maps an SMS entry key to four search items: its UTC time, text, and from and to identifiers,
 * each paired with the type its value is read as.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class SmsEntrySource : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		ISmsEntry sms = key as ISmsEntry;
		// Non-SMS keys end the sequence at once, so callers get nothing rather than an error.
		if (sms == null)
		{
			yield break;
		}
		// Only the time is tagged DateTime; the other three are strings.
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime), sms.TimeUtc);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Text, typeof(string), sms.Text);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.FromUin, typeof(string), sms.FromUin);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ToUin, typeof(string), sms.ToUin);
	}
}

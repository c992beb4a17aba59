using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Yields the searchable fields of a chat message: its text, parties and the addresses it was sent from and to. Keys of any other kind yield nothing.
/// </summary>
internal sealed class KeyEvidenceSourceTheta : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		IConversation conversation = key as IConversation;
		if (conversation == null)
		{
			yield break;
		}
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime), conversation.TimeUtc);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.LocalTime, typeof(DateTime), conversation.LocalTime);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Text, typeof(string), conversation.Text);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ConversationFromUin, typeof(string), conversation.FromUin);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ConversationToUin, typeof(string), conversation.ToUin);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ConversationParticipants, typeof(string), conversation.Participants);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.InternalSenderIP, typeof(string), conversation.InternalFromIp);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ExternalSenderIP, typeof(string), conversation.ExternalFromIp);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.InternalRecipientIP, typeof(string), conversation.InternalToIp);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ExternalRecipientIP, typeof(string), conversation.ExternalToIp);
	}
}

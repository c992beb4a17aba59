using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Yields the searchable fields of a payment card, whether stored by a browser or an application. Keys of any other kind yield nothing.
/// </summary>
internal sealed class KeyEvidenceSourceKappa : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		ICreditCard card = key as ICreditCard;
		if (card == null)
		{
			yield break;
		}
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime), card.CreatedDateUtc);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.CardNumber, typeof(string), card.CardNumber);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Cvv, typeof(string), card.Cvv);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Cardholder, typeof(string), card.Cardholder);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Name, typeof(string), card.CardName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Account, typeof(string), card.Account);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Address, typeof(string), card.Address);
	}
}

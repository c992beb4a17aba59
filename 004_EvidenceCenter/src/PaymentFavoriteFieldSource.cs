/*
 * Exposes an IPaymentFavorite key's account, name, provider and amount as four lazily yielded,
 * string-typed search triples. It yields nothing when the key is null or of another type.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class PaymentFavoriteFieldSource : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		IPaymentFavorite favorite = key as IPaymentFavorite;
		if (favorite == null)
		{
			yield break;
		}
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Account, typeof(string), favorite.Account);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Name, typeof(string), favorite.Name);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Provider, typeof(string), favorite.Provider);
		// Amount is declared as string rather than a numeric type, so consumers handle it like the
		// other text fields.
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Amount, typeof(string), favorite.Amount);
	}
}

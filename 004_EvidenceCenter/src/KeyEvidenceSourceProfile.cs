using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Yields the searchable fields of a password kept by the system keychain or an application. Keys of any other kind yield nothing.
/// </summary>
internal sealed class KeyEvidenceSourceProfile : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		IGeneralPassword password = key as IGeneralPassword;
		if (password == null)
		{
			yield break;
		}
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime), password.CreationDate);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Account, typeof(string), password.Account);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Service, typeof(string), password.Service);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.EntitlementGroup, typeof(string), password.EntitlementGroup);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Password, typeof(string), password.PasswordString);
	}
}

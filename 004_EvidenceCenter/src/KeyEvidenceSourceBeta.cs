using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Yields the searchable fields of a password saved in a browser. Keys of any other kind yield nothing.
/// </summary>
internal sealed class KeyEvidenceSourceBeta : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		IBrowserPassword password = key as IBrowserPassword;
		if (password == null)
		{
			yield break;
		}
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime?), password.CreatedTimeUtc);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.PasswordHost, typeof(string), password.Hostname);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.PasswordLogin, typeof(string), password.Login);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Password, typeof(string), password.PassPhrase);
	}
}

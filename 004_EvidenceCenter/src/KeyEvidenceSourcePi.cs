using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Yields the searchable fields of a value typed into a web form. Keys of any other kind yield nothing.
/// </summary>
internal sealed class KeyEvidenceSourcePi : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		IFormValue formValue = key as IFormValue;
		if (formValue == null)
		{
			yield break;
		}
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime?), formValue.CreationTimeUtc);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.FormName, typeof(string), formValue.FieldName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Value, typeof(string), formValue.FieldValue);
	}
}

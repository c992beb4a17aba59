using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;
/// <summary>
/// Yields the searchable fields of a registry value: its name, data and the key it lies under. Keys of any other kind yield nothing.
/// </summary>
internal sealed class RegistryItemExtractor : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		IItemBase item = key as IItemBase;
		if (item == null)
		{
			yield break;
		}
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime), item.LastWriteTime);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Name, typeof(string), item.GetString(RegistryColumnId.RegItemName));
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Value, typeof(string), item.GetString(RegistryColumnId.RegItemValue));
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.GeneralFileLocation, typeof(string), item.KeyPath);
	}
}

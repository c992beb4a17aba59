/*
 * Holds cross case alert items grouped first by search type and then by string key, on top of a
 * synchronized cache base. AddEntry wraps one search type and its groups as a single pair and
 * hands it to the base Fill. AddAll merges such pairs into the index, and CountOf sizes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Search.DataModel;

/// <summary>
/// Collection of cross case alerts
/// </summary>
internal sealed class CrossCaseAlertIndex : SynchronizedCache<KeyValuePair<PredefinedSearchEnum, Dictionary<string, ISet<CrossCaseAlertIndexItem>>>, Dictionary<PredefinedSearchEnum, Dictionary<string, ISet<CrossCaseAlertIndexItem>>>>
{
	public CrossCaseAlertIndex()
		: base(() => new Dictionary<PredefinedSearchEnum, Dictionary<string, ISet<CrossCaseAlertIndexItem>>>()) { }

	private static IEnumerable<ISet<CrossCaseAlertIndexItem>> AllSets(Dictionary<PredefinedSearchEnum, Dictionary<string, ISet<CrossCaseAlertIndexItem>>> index)
	{
		return index.SelectMany(pair => pair.Value.Values);
	}

	protected override int CountOf(Dictionary<PredefinedSearchEnum, Dictionary<string, ISet<CrossCaseAlertIndexItem>>> index)
	{
		// Sums set sizes over every type and key, so keys holding 3 and 2 items give 5, and an
		// item under two keys counts twice.
		return AllSets(index).Sum(set => set.Count);
	}

	protected override void AddAll(Dictionary<PredefinedSearchEnum, Dictionary<string, ISet<CrossCaseAlertIndexItem>>> result, IEnumerable<KeyValuePair<PredefinedSearchEnum, Dictionary<string, ISet<CrossCaseAlertIndexItem>>>> itemsToAdd)
	{
		EnumerableExtensions.ForEach(itemsToAdd, pair =>
		{
			PredefinedSearchEnum searchType = pair.Key;
			Dictionary<string, ISet<CrossCaseAlertIndexItem>> groups = pair.Value;
			if (!result.ContainsKey(searchType))
			{
				// Only the dictionary is copied, keeping its key comparer; the caller's sets
				// themselves are stored, so later merges add into them.
				result.Add(searchType, new Dictionary<string, ISet<CrossCaseAlertIndexItem>>(groups, groups.Comparer));
				return;
			}

			Dictionary<string, ISet<CrossCaseAlertIndexItem>> existing = result[searchType];
			EnumerableExtensions.ForEach(groups, group =>
			{
				string key = group.Key;
				ISet<CrossCaseAlertIndexItem> items = group.Value;
				if (!existing.ContainsKey(key))
				{
					// A new key under a known type gets its own HashSet copy instead.
					existing.Add(key, new HashSet<CrossCaseAlertIndexItem>(items));
					return;
				}

				// ISet.Add skips items already present, so duplicates merge away.
				EnumerableExtensions.ForEach(items, item => existing[key].Add(item));
			});
		});
	}


	/// <summary>
	/// Adds items to <see cref="CrossCaseAlertIndex">Alerts collection</see>.
	/// </summary>
	public void AddEntry(PredefinedSearchEnum searchType, Dictionary<string, ISet<CrossCaseAlertIndexItem>> value)
	{
		Fill(new[] { new KeyValuePair<PredefinedSearchEnum, Dictionary<string, ISet<CrossCaseAlertIndexItem>>>(searchType, value) });
	}
}

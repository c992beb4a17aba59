/*
 * Scans the text of profile item properties for predefined-search hits and stores them in batches.
 * AddItem keeps only listed fields with non-empty string values, lexes the text, and turns each
 * accepted token into a SearchItem2 stamped with the item's UTC time. Once the buffer passes the
 * batch size, or when Finish is called, items are grouped by predefined type, written in one
 * transaction, then passed to the alert store. Callers must call Finish at the end so the last
 * partial batch is written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Antlr4.Runtime;
using Fennetor.Core.Logging;
using EvidenceCenter;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Search;
using EvidenceCenter.Base.Time;

public class SearchIndexer
{
	private class IndexEntry
	{
		private readonly IProfileItemKeyAbstraction itemKey;

		private readonly SearchProperty source;

		private readonly string searchText;

		public IProfileItemKeyAbstraction ItemKey => itemKey;

		public SearchProperty Source => source;

		public string SearchText => searchText;

		private IndexEntry(SearchProperty source, IProfileItemKeyAbstraction itemKey, string searchText)
		{
			this.source = source;
			this.itemKey = itemKey;
			this.searchText = searchText;
		}

		/// <summary>
		/// Returns null when the value is not a non-empty string, such as a DateTime or "", so
		/// callers must check the result.
		/// </summary>
		public static IndexEntry Create(Tuple<SearchProperty, Type, object> tuple, IProfileItemKeyAbstraction itemKey)
		{
			string text = tuple.Item3 as string;
			if (string.IsNullOrEmpty(text))
			{
				return null;
			}
			return new IndexEntry(tuple.Item1, itemKey, text);
		}
	}

	private sealed class GroupWriter
	{
		public IDictionary<PredefinedSearchEnum, HashSet<SearchItem2>> Groups;

		public GroupWriter()
		{
		}

		/// <summary>
		/// Runs inside the caller's transaction. For each type it looks up the request named from
		/// the enum's integer, so 3 gives "__PREDEFINED_3". It inserts that request on first use,
		/// then attaches the group's items.
		/// </summary>
		internal void WriteGroups(IDbTransaction transaction)
		{
			foreach (KeyValuePair<PredefinedSearchEnum, HashSet<SearchItem2>> current in Groups)
			{
				PredefinedSearchEnum key = current.Key;
				string displayName = string.Format("__PREDEFINED_{0}", (int)key);
				string storedKey = Session.SqlExpression.Equal("Text", displayName, null);
				SearchRequest request = SearchRequest.GetByKey(transaction, storedKey);
				if (request == null)
				{
					List<PredefinedSearchEnum> predefinedTypes = new List<PredefinedSearchEnum> { key };
					request = new SearchRequest(SearchType.Predefined, predefinedTypes, displayName);
					request.Insert(transaction);
				}
				request.InsertItems(transaction, current.Value);
			}
		}
	}

	/// <summary>
	/// AddItem flushes once the buffer holds more than this many items. One text can add several
	/// items, so a batch may overshoot.
	/// </summary>
	private const int MaxBatchSize = 2000;

	private readonly CrossCaseAlertStore alertStore;

	private readonly IBasicLogger logger;

	/// <summary>
	/// Created without input and reused for every entry. IndexText sets the text before reading
	/// tokens.
	/// </summary>
	private readonly PredefinedSearchLexer lexer = new PredefinedSearchLexer((ICharStream)null);

	private readonly List<SearchItem2> items = new List<SearchItem2>();

	private static IDatabaseSession Session => AppServices.GetNetworkFilter();

	public SearchIndexer(IBasicLogger logger, CrossCaseAlertStore alertStore)
	{
		this.logger = logger;
		this.alertStore = alertStore;
	}

	private static bool IsIndexable(Tuple<SearchProperty, Type, object> property)
	{
		if (property.Item3 == null)
		{
			return false;
		}
		return SearchQueries.PredefinedFieldNames.Contains(property.Item1.PropertyName());
	}

	public void AddItem(Tuple<SearchProperty, Type, object> property, IProfileItemKeyAbstraction itemKey, IReadOnlyDictionary<string, Tuple<SearchProperty, Type, object>> properties)
	{
		if (!IsIndexable(property))
		{
			return;
		}
		IndexEntry entry = IndexEntry.Create(property, itemKey);
		if (entry == null)
		{
			return;
		}
		IndexText(entry, properties);
		if (items.Count > MaxBatchSize)
		{
			Finish();
		}
	}

	/// <summary>
	/// Writes whatever is buffered, then empties the buffer. An empty buffer writes nothing.
	/// </summary>
	public void Finish()
	{
		Flush();
		ClearItems();
	}

	private void ClearItems()
	{
		items.Clear();
	}

	/// <summary>
	/// Returns TimeFormatHelper.DefaultDateTime when the property is absent or not a DateTime, so
	/// every item still gets a time.
	/// </summary>
	private static DateTime GetTime(SearchProperty property, IReadOnlyDictionary<string, Tuple<SearchProperty, Type, object>> properties)
	{
		Tuple<SearchProperty, Type, object> value;
		if (properties.TryGetValue(property.PropertyName(), out value) && value.Item3 is DateTime)
		{
			return (DateTime)value.Item3;
		}
		return TimeFormatHelper.DefaultDateTime;
	}

	private void IndexText(IndexEntry entry, IReadOnlyDictionary<string, Tuple<SearchProperty, Type, object>> properties)
	{
		if (entry.ItemKey == null)
		{
			return;
		}
		try
		{
			lexer.SetText(entry.SearchText);
			IToken token = lexer.NextToken();
			// Read once per entry and shared by every item its tokens produce.
			DateTime time = GetTime(SearchProperty.UtcTime, properties);
			while (token.Type != TokenConstants.Eof)
			{
				SearchItem2 item;
				if (TryCreateItem(token, entry, out item))
				{
					item.SetTimeUtc(time);
					items.Add(item);
				}
				token = lexer.NextToken();
			}
		}
		finally
		{
			// Resetting in finally leaves the shared lexer ready for the next entry even if token
			// handling throws.
			lexer.Reset();
		}
	}

	/// <summary>
	/// Stops at the first search for the token type whose preset the source accepts and that passes
	/// resolution, so a token yields at most one item. Inactive searches skip resolution. For
	/// active ones, Resolve may replace the text/offset pair when enabled, and TryResolve must then
	/// succeed.
	/// </summary>
	private static bool TryCreateItem(IToken token, IndexEntry entry, out SearchItem2 item)
	{
		foreach (IPredefinedSearch search in PredefinedSearchBase2.GetSearchTypes(token.Type))
		{
			if (!entry.Source.IsSearchableBy(search.Preset()))
			{
				continue;
			}
			if (search.IsActive())
			{
				NameOrdinalPair pair = new NameOrdinalPair(token.Text, token.StartIndex);
				if (search.IsEnabled())
				{
					pair = search.Resolve(entry.SearchText, pair);
				}
				if (!search.TryResolve(entry.SearchText, pair))
				{
					continue;
				}
			}
			HighlightFragment fragment = new HighlightFragment(entry.SearchText, token);
			item = CreateItem(entry, fragment);
			item.SetPredefinedType(search.Preset());
			search.Apply(item);
			return true;
		}
		item = null;
		return false;
	}

	private static SearchItem2 CreateItem(IndexEntry entry, HighlightFragment fragment)
	{
		IProfileItemKeyAbstraction itemKey = entry.ItemKey;
		IProfile profile = itemKey.Profile;
		// The profile id serves as both profile and base id. A profile without a disk gives an
		// empty data source name.
		SearchItem2 result = new SearchItem2((IKeyAbstraction)itemKey);
		((ProfileRecord2<SearchItem2>)result).SetProfileId(((IKeyAbstraction)profile).Id);
		result.SetBaseId(((IKeyAbstraction)profile).Id);
		result.SetHistoryType(profile.HistoryType);
		((DiskBackedEntity<SearchItem2>)result).SetDiskId(profile.DiskId);
		result.SetDataSourceName(profile.Disk?.GetDisplayName() ?? string.Empty);
		result.SetFieldName(entry.Source.PropertyName());
		result.SetTextSnippet(fragment.Text);
		result.SetTextPositionInSnippet(fragment.StartIndex);
		result.SetTextPositionInSourceField(-1);
		result.SetMatchedText(fragment.Fragment);
		result.SetDiskId(fragment.Fragment.Length);
		return result;
	}

	private void Flush()
	{
		GroupWriter writer = new GroupWriter();
		// Returning on an empty buffer opens no transaction.
		if (!items.Any())
		{
			return;
		}
		writer.Groups = GroupByPredefinedType(items);
		Session.RunWithTransaction(new Action<IDbTransaction>(writer.WriteGroups));
		// Alerts are processed per type only after the transaction has run, and skipped when no
		// alert store was given.
		foreach (KeyValuePair<PredefinedSearchEnum, HashSet<SearchItem2>> group in writer.Groups)
		{
			CrossCaseAlertStore store = alertStore;
			if (store != null)
			{
				store.ProcessSearchResults(group.Key, group.Value);
			}
		}
	}

	private static IDictionary<PredefinedSearchEnum, HashSet<SearchItem2>> GroupByPredefinedType(IEnumerable<SearchItem2> source)
	{
		IDictionary<PredefinedSearchEnum, HashSet<SearchItem2>> dictionary = new Dictionary<PredefinedSearchEnum, HashSet<SearchItem2>>();
		foreach (SearchItem2 item in source)
		{
			PredefinedSearchEnum key = item.GetPredefinedType();
			HashSet<SearchItem2> group;
			if (!dictionary.TryGetValue(key, out group))
			{
				// Uses SearchItem2's comparer, so items it treats as equal are kept once per type.
				dictionary.Add(key, group = new HashSet<SearchItem2>(SearchItem2.GetComparer()));
			}
			group.Add(item);
		}
		return dictionary;
	}
}

/*
 * Tallies how often values occur among the items of a search result and writes those tallies as
 * rows through a database transaction. BuildIndexes walks the items once and counts keys per
 * category; which categories get filled depends on the request kind. It then flattens each
 * category into tuples in the shared entries list. Dispose inserts every buffered tuple with
 * SearchItem.InsertItem, so nothing is written until the writer is disposed, and the transaction
 * must still be open at that point.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base.Search;

public sealed class SearchIndexWriter : IDisposable
{
    private readonly IDbTransaction transaction;
    /// <summary>
    /// Buffered rows, in order: request id, kind as an int, field name, key text, count. Calling
    /// BuildIndexes again appends more rows; it does not replace these.
    /// </summary>
    private readonly List<Tuple<int, int, string, string, int>> entries = new List<Tuple<int, int, string, string, int>>();

    public SearchIndexWriter(IDbTransaction transaction)
    {
        this.transaction = transaction;
    }

    public void BuildIndexes(SearchRequest request, IEnumerable<SearchItem2> items)
    {
        // A null request adds no rows, and the items are never enumerated.
        if (request == null)
        {
            return;
        }

        int requestId = request.Id;
        SearchType kind = request.Kind;

        // String keys ignore case, so "Abc" and "abc" share one count.
        var textSnippets = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
        var fieldNames = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
        var postalCodes = new ConcurrentDictionary<ItemState, int>();
        var passportRegions = new ConcurrentDictionary<Okato, int>();
        var urlSchemes = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
        var searchTerms = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
        var profileIds = new ConcurrentDictionary<int, int>();
        var diskIds = new ConcurrentDictionary<int, int>();

        foreach (SearchItem2 item in items)
        {
            if (kind == SearchType.File)
            {
                string snippet = item.GetTextSnippet();
                if (!string.IsNullOrEmpty(snippet))
                {
                    // Each search value found in the snippet adds one per item. For example, if
                    // values "a" and "b" both appear in two items, the counts are a:2 and b:2.
                    foreach (string value in request.BuildSearchValues().Where(v => TextUtil.Contains(snippet, v)))
                    {
                        textSnippets.AddOrUpdate(value, 1, (key, count) => count + 1);
                    }
                }
            }
            else if (kind == SearchType.Predefined)
            {
                // The item's type is counted under its name in the same dictionary as the text
                // snippets, once for each matching entry in PredefinedSearches.
                foreach (PredefinedSearchEnum type in request.PredefinedSearches.Where(t => item.GetPredefinedType() == t))
                {
                    textSnippets.AddOrUpdate(type.ToString(), 1, (key, count) => count + 1);
                }

                if (item.GetPredefinedType() == PredefinedSearchEnum.PostalCode)
                {
                    postalCodes.AddOrUpdate(item.Code(), 1, (key, count) => count + 1);
                }

                if (item.GetPredefinedType() == PredefinedSearchEnum.RuPassport)
                {
                    passportRegions.AddOrUpdate(item.Okato(), 1, (key, count) => count + 1);
                }

                if (item.GetPredefinedType() == PredefinedSearchEnum.Url)
                {
                    // A null value is counted under the empty string, because ConcurrentDictionary
                    // rejects null keys.
                    urlSchemes.AddOrUpdate(item.Locality() ?? string.Empty, 1, (key, count) => count + 1);
                }

                if (item.GetPredefinedType() == PredefinedSearchEnum.SearchEnginesResults)
                {
                    searchTerms.AddOrUpdate(item.District() ?? string.Empty, 1, (key, count) => count + 1);
                }
            }

            // These three counts are taken for every item, whatever the request kind.
            fieldNames.AddOrUpdate(item.GetFieldName(), 1, (key, count) => count + 1);
            // Throws InvalidCastException if the item is not a DiskBackedEntity<SearchItem2>.
            diskIds.AddOrUpdate(((DiskBackedEntity<SearchItem2>)item).GetDiskId(), 1, (key, count) => count + 1);
            profileIds.AddOrUpdate(item.GetBaseId(), 1, (key, count) => count + 1);
        }

        AddEntries(requestId, kind, "TextSnippet", textSnippets);
        AddEntries(requestId, kind, "FieldName", fieldNames);
        // Enum keys are stored as their integer value in invariant text, not as their name.
        AddEntries(requestId, kind, "PostalCodeCountryType", postalCodes, state => TextUtil.ToInvariantString((int)state));
        AddEntries(requestId, kind, "PassportObtainingRegion", passportRegions, region => TextUtil.ToInvariantString((int)region));
        AddEntries(requestId, kind, "UrlScheme", urlSchemes);
        AddEntries(requestId, kind, "SearchEngineSearchTerm", searchTerms);
        AddEntries(requestId, kind, "DiskId", diskIds, id => TextUtil.ToInvariantString(id));
        AddEntries(requestId, kind, "ProfileId", profileIds, id => TextUtil.ToInvariantString(id));
    }

    private void AddEntries(int requestId, SearchType kind, string fieldName, IDictionary<string, int> counts)
    {
        AddEntries(requestId, kind, fieldName, counts, text => text);
    }

    /// <summary>
    /// Adds one tuple per key. An empty dictionary adds nothing, so no row is written for that
    /// field.
    /// </summary>
    private void AddEntries<T>(int requestId, SearchType kind, string fieldName, IDictionary<T, int> counts, Func<T, string> keyToText)
    {
        entries.AddRange(counts.Select(pair => Tuple.Create(requestId, (int)kind, fieldName, keyToText(pair.Key), pair.Value)));
    }

    public void Dispose()
    {
        // Rows are inserted in the order they were added. If one insert throws, the rows after it
        // are not written.
        foreach (Tuple<int, int, string, string, int> entry in entries)
        {
            SearchItem.InsertItem(transaction, entry.Item1, entry.Item2, entry.Item3, entry.Item4, entry.Item5);
        }
    }
}

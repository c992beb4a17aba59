using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Search documents waiting to be sent, grouped by the index they go to. The queue is due for
/// sending once it holds the item limit, the size limit (characters written into its documents)
/// or documents for the limit of distinct indexes.
/// </summary>
internal sealed class ItemIndex
{
    private readonly object sync = new object();
    private readonly Dictionary<string, List<BulkPageWriter>> groups = new Dictionary<string, List<BulkPageWriter>>();
    private readonly int itemLimit;
    private readonly long sizeLimit;
    private readonly int indexLimit;
    private int count;
    private long size;

    public ItemIndex(int itemLimit, int sizeLimit, int indexLimit)
    {
        this.itemLimit = itemLimit;
        this.sizeLimit = sizeLimit;
        this.indexLimit = indexLimit;
    }

    public void Add(string indexName, BulkPageWriter document)
    {
        lock (sync)
        {
            if (!groups.TryGetValue(indexName, out var list))
            {
                list = new List<BulkPageWriter>();
                groups.Add(indexName, list);
            }
            list.Add(document);
            count++;
            size += document.PageIndex;
        }
    }

    public bool MeetsThresholds()
    {
        lock (sync)
            return count >= itemLimit || size >= sizeLimit || groups.Count >= indexLimit;
    }

    /// <summary>
    /// One result per index, in the order the indexes were first added to.
    /// </summary>
    public T[] SelectGroups<T>(Func<string, IEnumerable<BulkPageWriter>, T> selector)
    {
        List<KeyValuePair<string, List<BulkPageWriter>>> snapshot;
        lock (sync)
            snapshot = groups.ToList();
        return snapshot.Select(group => selector(group.Key, group.Value)).ToArray();
    }
}

using System.Runtime.Serialization;

/// <summary>
/// A search request body for the low-level client: the query, where the page starts and its size
/// ({"query": ..., "from": ..., "size": ...}).
/// </summary>
[DataContract]
public sealed class PagedQuery<TQuery, TFrom, TSize>
{
    public PagedQuery(TQuery query, TFrom from, TSize size)
    {
        Query = query;
        From = from;
        Size = size;
    }

    [DataMember(Name = "query")]
    public TQuery Query { get; }

    [DataMember(Name = "from")]
    public TFrom From { get; }

    [DataMember(Name = "size")]
    public TSize Size { get; }
}

/// <summary>
/// A query_string query ({"query_string": ...}).
/// </summary>
[DataContract]
public sealed class QueryStringOptions<TClause>
{
    public QueryStringOptions(TClause clause)
    {
        QueryString = clause;
    }

    [DataMember(Name = "query_string")]
    public TClause QueryString { get; }
}

/// <summary>
/// The text of a query_string query ({"query": "..."}).
/// </summary>
[DataContract]
public sealed class QueryClause<T>
{
    public QueryClause(T query)
    {
        Query = query;
    }

    [DataMember(Name = "query")]
    public T Query { get; }
}

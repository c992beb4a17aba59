using Nest;

/// <summary>
/// A query bound to the field it searches in.
/// </summary>
public struct FieldQuery
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FieldQuery"/> struct.
    /// </summary>
    /// <param name="field">The field.</param>
    /// <param name="query">The query.</param>
    public FieldQuery(string field, QueryBase query)
    {
        // The field is kept as given; a pattern such as "bec_*" is passed on unchanged, so it is
        // never checked against indexed fields here.
        this.Field = field;
        this.Query = query;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FieldQuery"/> struct searching in all "bec_*" fields.
    /// </summary>
    /// <param name="query">The query.</param>
    public FieldQuery(QueryBase query)
        : this("bec_*", query)
    {
    }

    /// <summary>
    /// Gets the field.
    /// </summary>
    public string Field { get; }

    /// <summary>
    /// Gets the query.
    /// </summary>
    public QueryBase Query { get; }
}

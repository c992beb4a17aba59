using Nest;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Searches lower-cased values in all fields.
/// </summary>
public class LowerCaseFieldQuery : SearchQueryBuilder
{
    private readonly IReadOnlyCollection<string> values;
    private readonly bool useHasvalue;

    /// <summary>
    /// Creates a new instance
    /// </summary>
    /// <param name="caseIds"></param>
    /// <param name="value"></param>
    /// <param name="useHasvalue"></param>
    public LowerCaseFieldQuery(IReadOnlyCollection<int> caseIds, string value, bool useHasvalue =false)
        : this(caseIds, new[] { value }, useHasvalue)
    {
    }

    /// <summary>
    /// Creates a new instance
    /// </summary>
    public LowerCaseFieldQuery(IReadOnlyCollection<int> caseIds, IReadOnlyCollection<string> values, bool useHasvalue = false)
        : base(caseIds)
    {
        this.useHasvalue = useHasvalue;
        // Null and empty values are dropped before lower-casing, so an input of only empty strings
        // leaves no values and builds no queries.
        this.values = values.Where(v => !string.IsNullOrEmpty(v)).Select(v => v.ToLower()).ToArray();
    }

    /// <summary>
    /// Creates a bool query which filters on the query provided.
    /// </summary>
    /// <param name="value"></param>
    /// <param name="useHasvalue"></param>
    /// <param name="caseId"></param>
    /// <returns></returns>
    public static BoolQuery Create(string value, bool useHasvalue, int caseId = -1)
    {
        // Zero or a negative id means no case filter; a null list is passed instead of an empty
        // one.
        int[] caseIds = caseId <= 0 ? null : new[]{caseId};
        var search = new LowerCaseFieldQuery(caseIds, value, useHasvalue);

        // Takes only the first query built for the value; First throws if none was built, for
        // example when the value is null or empty.
        return search.GetNestQueries().First();
    }


    /// <summary>
    /// Gets the queries.
    /// </summary>
    /// <returns></returns>
    public override IList<FieldQuery> BuildQueries()
    {
        // Every lower-case query is bound to the "bec_*" field pattern, whatever field the base
        // query builder targets.
        return this.GetNestQueries().Select(x => new FieldQuery("bec_*", x)).ToList();
    }


    /// <summary>
    /// Returns enumerator of Nest queries to be searched.
    /// </summary>
    /// <returns></returns>
    private IEnumerable<BoolQuery> GetNestQueries()
    {
        // One value can yield several bool queries, and they are flattened in the order the values
        // were given.
        return this.values.SelectMany(this.GetNestQueries);
    }

    /// <summary>
    /// Returns enumerator of Nest queries for a single value.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private IEnumerable<BoolQuery> GetNestQueries(string value)
    {
        return base.CreateBoolQueries(value, this.useHasvalue);
    }
}

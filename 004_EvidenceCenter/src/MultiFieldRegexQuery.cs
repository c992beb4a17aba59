using Nest;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Matches regular expressions against every indexed property.
/// </summary>
public class MultiFieldRegexQuery : SearchQueryBuilder
{
    private readonly IReadOnlyCollection<string> patterns;

    /// <summary>
    /// Creates a new instance
    /// </summary>
    /// <param name="caseIds"></param>
    /// <param name="pattern"></param>
    public MultiFieldRegexQuery(IReadOnlyCollection<int> caseIds, string pattern)
        : this(caseIds, new[] { pattern })
    {
    }

    /// <summary>
    /// Creates a new instance
    /// </summary>
    /// <param name="caseIds"></param>
    /// <param name="patterns"></param>
    public MultiFieldRegexQuery(IReadOnlyCollection<int> caseIds, IReadOnlyCollection<string> patterns)
        : base(caseIds)
    {
        // Patterns are kept as given, with no filtering of empty entries and no lower-casing,
        // unlike the lower-case query.
        this.patterns = patterns;
    }

    /// <summary>
    /// Gets the queries.
    /// </summary>
    /// <returns></returns>
    public override IList<FieldQuery> BuildQueries()
    {
        return this.patterns.SelectMany(this.GetNestQueries).ToList();
    }

    /// <summary>
    /// Returns queries matching one pattern in any indexed property.
    /// </summary>
    /// <param name="pattern"></param>
    /// <returns></returns>
    private IEnumerable<FieldQuery> GetNestQueries(string pattern)
    {
        // One regexp clause per indexed property, so a pattern matches if any property matches it.
        QueryContainer[] should = SearchProperty.IndexedProperties
            .Select(p => p.PropertyName())
            .Select(field => new RegexpQuery { Field = field, Value = pattern })
            .Select(q => (QueryContainer)q)
            .ToArray();

        // MinimumShouldMatch of 1 is needed because the filter clause is present; without it the
        // should clauses could become optional and every filtered document would match.
        var queries = SelectBoolQueries(this.GetQueryContainers(), filter => new BoolQuery
        {
            Filter = filter,
            MinimumShouldMatch = 1,
            Should = should
        });

        // Uses the "bec_*" default field, although the regexp clauses name their own properties.
        return queries.Select(x => new FieldQuery(x));
    }
}

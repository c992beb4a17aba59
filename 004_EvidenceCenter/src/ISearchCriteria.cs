using System;
using System.Collections.Generic;
using EvidenceCenter.Base.Search;

public interface ISearchCriteria : IKeyAbstraction
{
	/// <summary>
	/// Different ways of filtering
	/// </summary>
	PredefinedSearchEnum PredefinedSearch { get; }

	/// <summary>
	/// Plural companion to PredefinedSearch, for criteria combining several predefined filters.
	/// </summary>
	List<PredefinedSearchEnum> PredefinedSearches { get; }

	/// <summary>
	/// Limits entities count in query result
	/// </summary>
	int MaxResults { get; set; }

	SearchType Kind { get; set; }

	/// <summary>
	/// Rewrites the query text by passing each name through nameTransform, letting callers map
	/// names to their own table or column naming.
	/// </summary>
	string TransformQuery(Func<string, string> nameTransform);
}

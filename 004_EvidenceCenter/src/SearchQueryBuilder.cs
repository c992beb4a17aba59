using System.Collections.Generic;
using System.Linq;
using Nest;

/// <summary>
/// Определяет базовый класс построителей запросов, сформированных по профилю анализа.
/// </summary>
public abstract class SearchQueryBuilder
{
	#region Private

	/// <summary>
	/// Идентификаторы объектов анализа.
	/// </summary>
	private readonly IReadOnlyCollection<int> ids;

	/// <summary>
	/// Запросы фильтрации ограничения доступа.
	/// </summary>
	private IReadOnlyCollection<QueryContainer> _accessGrantedFilter;
	#endregion

	#region Constructors

	/// <summary>
	/// Инициализирует экземпляр класса SearchQueryBuilder.
	/// </summary>
	/// <param name="ids">
	/// Идентификаторы объектов анализа.
	/// </param>
	protected SearchQueryBuilder(IReadOnlyCollection<int> ids)
	{
		this.ids = ids;
	}

	#endregion

	#region Protected

	/// <summary>
	/// Выдает Bool запрос для Elasticsearch, фильтрованный по профилю анализа.
	/// </summary>
	/// <param name="queryText">
	/// Текст запроса.
	/// </param>
	/// <param name="negation">
	/// True, если требуется отрицание.
	/// </param>
	/// <returns>Перечень BoolQuery.</returns>
	protected IEnumerable<BoolQuery> CreateBoolQueries(string queryText, bool negation = false)
	{
		var escapedQuery = SearchQueries.EscapeQueryString(queryText);
		var parsedQueries = SearchQueries.BuildQueryStringQuery(escapedQuery);

		// One or more bool queries come back, each with the same search criteria but a different
		// part of the profile filter.
		return SelectBoolQueries(this.GetQueryContainers(), filter =>
			BoolQueryFilteredBy(filter, negation, parsedQueries));
	}

	/// <summary>
	/// Формирует булевый запрос фильтера запрета/ограничения доступа из массива критерия поиска.
	/// </summary>
	/// <param name="filter">Критерий фильтрации.</param>
	/// <param name="negation">True, если требуется свертка отрицанием.</param>
	/// <param name="appendQueries">Массив критериев поиска.</param>
	/// <returns>Булевый запрос.</returns>
	private static BoolQuery BoolQueryFilteredBy(IReadOnlyCollection<QueryContainer> filter, bool negation, IReadOnlyCollection<QueryContainer> appendQueries)
	{
		// The profile filter always goes in Filter, so negation drops only the search criteria and
		// never widens the result beyond the selected profiles.
		return !negation 
					? new BoolQuery{Must = appendQueries, Filter = filter}
					: new BoolQuery{MustNot = appendQueries, Filter = filter};
	}

	/// <summary>
	/// Попарно сворачивает массив фильтеров запрета/ограничения доступа и массив критериев поиска по возможности.
	/// </summary>
	/// <param name="filters">Массив фильтеров запрета/ограничения доступа.</param>
	/// <param name="boolQueryFilteredBy">Метод формирования сворачиваемого элемента.</param>
	/// <returns>Перечень запросов с учетом ограничения доступа и без слишком длинных массивов запросов.</returns>
	protected static IEnumerable<BoolQuery> SelectBoolQueries(IReadOnlyCollection<QueryContainer> filters,
		System.Func<IReadOnlyCollection<QueryContainer>, BoolQuery> boolQueryFilteredBy)
	{
		// With zero or one filter, a single query is built; with no filter, every profile is
		// searched.
		if (filters.Count <= 1)
		{
			return new[] { boolQueryFilteredBy(filters) };
		}

		// With several filters, each one gets its own query, so the caller merges the results of
		// one query per filter.
		return filters.Select(f => boolQueryFilteredBy(new[] { f }));
	}

	/// <summary>
	/// Переводит массив идентификаторов объектов анализа в перечень запросов Elasticsearch.
	/// </summary>
	/// <returns>Перечень запросов Elasticsearch.</returns>
	protected IReadOnlyCollection<QueryContainer> GetQueryContainers()
	{
		// The filter is built once and cached; a null or empty id list gives an empty filter, that
		// is, no limit by profile.
		return this._accessGrantedFilter ?? (this._accessGrantedFilter =
				(this.ids != null && this.ids.Count > 0)
					? SearchQueries.BuildTermsQuery(this.ids, SearchProperty.ProfileId.PropertyName())
					: new QueryContainer[0]);
	}

	#endregion

	#region Public

	/// <summary>
	/// Формирует критерии поиска документов.
	/// </summary>
	public abstract IList<FieldQuery> BuildQueries();

	#endregion
}

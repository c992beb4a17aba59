using System.Collections.Generic;
using System.Linq;
using Nest;

/// <summary>
/// Определяет построитель запросов, сформированных по типу документа.
/// </summary>
public class PredefinedSearchQueries : SearchQueryBuilder
{
	#region Private

	/// <summary>
	/// Типы документов, по которым формируются запросы.
	/// </summary>
	private readonly List<PredefinedSearchEnum> documentTypes;

	#endregion

	#region Constructors

	/// <summary>
	/// Инициализирует экземпляр класса PredefinedSearchQueries.
	/// </summary>
	/// <param name="ids">
	/// Идентификаторы объектов фильтрации.
	/// </param>
	/// <param name="documentTypes">
	/// Типы документов, по которым формируется фильтр.
	/// </param>
	public PredefinedSearchQueries(IReadOnlyCollection<int> ids, List<PredefinedSearchEnum> documentTypes) : base(ids)
	{
		// The list is kept as given and read on every BuildQueries call.
		this.documentTypes = documentTypes;
	}

	#endregion

	#region Public

	/// <summary>
	/// Формирует критерии для предопределенного поиска документов.
	/// </summary>
	public override IList<FieldQuery> BuildQueries()
	{
		// Each document type is expanded into its words, and each word into one or more filtered
		// bool queries; all of them search the fields matching "bec_*".
		return this.documentTypes.SelectMany(GetElasticsearchQueriesForDocumentType)
					.SelectMany(this.YieldBoolQueries)
					.Select(q => new FieldQuery("bec_*", q)).ToList();
	}

	#endregion

	#region Private

	/// <summary>
	/// Извлекает запросы, которым соответствует тип документа.
	/// </summary>
	/// <param name="documentType">
	/// Тип документа.
	/// </param>
	/// <returns>
	/// Запросы.
	/// </returns>
	private static IEnumerable<string> GetElasticsearchQueriesForDocumentType(PredefinedSearchEnum documentType)
	{
		PredefinedSearchBase preDefinedSearch;
		switch (documentType)
		{
			case PredefinedSearchEnum.HumanNames: preDefinedSearch = new HumanNamesSearch(); break;
			case PredefinedSearchEnum.BadWords: preDefinedSearch = new PredefinedSearchBuilder16(); break;
			// Dates and times are found by other means than words, so they add no text queries,
			// and neither do types not listed here.
			case PredefinedSearchEnum.DateTime: return new string[0];
			case PredefinedSearchEnum.CityNames: preDefinedSearch = new PredefinedSearchBuilder18(); break;
			case PredefinedSearchEnum.CountryNames: preDefinedSearch = new PredefinedSearchBuilder19(); break;
			case PredefinedSearchEnum.TimeWords: preDefinedSearch = new TimeWordsSearch(); break;
			case PredefinedSearchEnum.LocationWords: preDefinedSearch = new LocationWordsSearch(); break;
			case PredefinedSearchEnum.DisposableEmails: preDefinedSearch = new PredefinedSearchBuilder22(); break;
			case PredefinedSearchEnum.SuspiciousWords: preDefinedSearch = new PredefinedSearchBuilder23(); break;
			case PredefinedSearchEnum.AdultSites: preDefinedSearch = new PredefinedSearchBuilder24(); break;
			case PredefinedSearchEnum.CloudApplications: preDefinedSearch = new PredefinedSearchBuilder25(); break;
			case PredefinedSearchEnum.DatingSites: preDefinedSearch = new PredefinedSearchBuilder26(); break;
			case PredefinedSearchEnum.P2PApplications: preDefinedSearch = new PredefinedSearchBuilder27(); break;
			case PredefinedSearchEnum.SocialNetworks: preDefinedSearch = new PredefinedSearchBuilder28(); break;
			case PredefinedSearchEnum.ChildPorn: preDefinedSearch = new PredefinedSearchBuilder29(); break;
			case PredefinedSearchEnum.SteganographyApps: preDefinedSearch = new SteganographySearch(); break;
			default: return new string[0];
		}

		// Each word is escaped before parsing, so special characters in it are searched as they
		// are written.
		return preDefinedSearch.GetWords();
	}

	/// <summary>
	/// Выдает BoolQuery по тексту запроса.
	/// </summary>
	/// <param name="query">
	/// Текст запроса.
	/// </param>
	/// <returns>Перечень BoolQuery.</returns>
	private IEnumerable<BoolQuery> YieldBoolQueries(string query)
	{
		// Predefined categories always search for a match and never use negation.
		return this.CreateBoolQueries(query, false);
	}

	#endregion
}

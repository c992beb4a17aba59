/*
 * Narrows the URL preset to search-engine result pages. TryResolve accepts a name only when
 * SearchKeywordParser.SearchUrlMatcher matches it. Apply replaces the base scheme extraction: it
 * parses the keyword out of the location's region and stores it as the district.
 */
using EvidenceCenter.Ui.WPF.Localization.Locale;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

public class SearchEngineResultsFilter : UrlNormalizer
{
	[SpecialName]
	public override string Name()
	{
		return Resources.SearchEnginesResults;
	}

	[SpecialName]
	public override string Pattern()
	{
		return Resources.SearchingForSearchEnginesResults;
	}

	[SpecialName]
	public override bool IsActive()
	{
		return true;
	}

	[SpecialName]
	public override PredefinedSearchEnum Preset()
	{
		return PredefinedSearchEnum.SearchEnginesResults;
	}

	public override bool TryResolve(string text, NameOrdinalPair item)
	{
		return SearchKeywordParser.SearchUrlMatcher.IsMatch(item.Name);
	}

	public override void Apply(IOkatoLocation location)
	{
		string text = location.Region();
		// A null or empty region gives an empty district. The base Apply is not called, so no
		// locality is set here.
		location.SetDistrict((!string.IsNullOrEmpty(text)) ? SearchKeywordParser.ParseKeyword(text) : string.Empty);
	}
}

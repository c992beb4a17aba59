/*
 * Base URL preset that reports itself neither active nor enabled. Apply takes the location's
 * region as a URL and stores its scheme as the locality. GetScheme returns the first entry in
 * Schemes that the text starts with, which subclasses such as the search-engine filter can reuse.
 */
using EvidenceCenter.Ui.WPF.Localization.Locale;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

public class UrlNormalizer : PredefinedSearchBase2
{
	private static readonly string[] Schemes;

	[SpecialName]
	public override string Name()
	{
		return PropertiesTerms.Urls;
	}

	[SpecialName]
	public override string Pattern()
	{
		return Resources.SearchingForUrls;
	}

	[SpecialName]
	public override bool IsActive()
	{
		return false;
	}

	[SpecialName]
	public override bool IsEnabled()
	{
		return false;
	}

	[SpecialName]
	public override PredefinedSearchEnum Preset()
	{
		return PredefinedSearchEnum.Url;
	}

	public override void Apply(IOkatoLocation location)
	{
		location.SetLocality(GetScheme(location.Region()));
	}

	public static string GetScheme(string url)
	{
		if (string.IsNullOrWhiteSpace(url))
		{
			return string.Empty;
		}
		foreach (string scheme in Schemes)
		{
			if (TextUtil.StartsWith(url, scheme))
			{
				// Unknown schemes and blank input give an empty string.
				return scheme;
			}
		}
		return string.Empty;
	}

	static UrlNormalizer()
	{
		// Order matters: "https" comes before "http" because every https URL also starts with
		// "http" and would otherwise be reported as http.
		Schemes = new string[3] { "ftp", "https", "http" };
	}
}

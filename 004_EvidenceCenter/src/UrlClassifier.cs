/*
 * Classifies a URL into one of five categories by searching its lowercased UTF-16 bytes for
 * patterns read from per-category text files under the executable folder. The static constructor
 * loads every category file once, wraps each trimmed non-empty line in a payload with a fresh
 * Guid, and builds one shared matcher plus a lookup from Guid back to category and pattern text.
 * Categorize rejects null or empty input, then runs Classify through SafeInvoker with the logger
 * and None as the fallback value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Fennetor.Core;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;

public static class UrlClassifier
{
	private const string CategoriesFolder = "Search\\UrlCategories";

	private const string AdultSitesFile = "AdultSites.txt";

	private const string CloudApplicationsFile = "CloudApplications.txt";

	private const string DatingSitesFile = "DatingSites.txt";

	private const string P2PApplicationsFile = "P2PApplications.txt";

	private const string SocialNetworksFile = "SocialNetworks.txt";

	/// <summary>
	/// Patterns of this many characters or fewer are accepted only when a separator character sits
	/// just before the match.
	/// </summary>
	private const int ShortPatternLength = 7;

	private const string Separators = "/.=\\";

	private static readonly IChunkSource Matcher;

	private static readonly IDictionary<Guid, Tuple<UrlCategory, string>> Patterns;

	private static ITaskLogger Logger
	{
		get
		{
			return AppServices.SecondaryStore;
		}
	}

	private static Encoding TextEncoding
	{
		get
		{
			return Encoding.Unicode;
		}
	}

	static UrlClassifier()
	{
		// Every category's patterns go into one matcher; a match's payload id leads back to its
		// category and pattern text.
		Patterns = new Dictionary<Guid, Tuple<UrlCategory, string>>();
		List<GuidPayload> payloads = new List<GuidPayload>();
		foreach (UrlCategory category in new[] { UrlCategory.AdultSites, UrlCategory.CloudApplications, UrlCategory.DatingSites, UrlCategory.P2PApplications, UrlCategory.SocialNetworks })
		{
			foreach (string pattern in LoadCategoryLines(category).Select(line => line.Trim()).Where(line => line.Length > 0))
			{
				GuidPayload payload = CreatePayload(pattern);
				// Each line gets a new Guid, so a pattern repeated within or across files becomes
				// a separate entry rather than overwriting an earlier one.
				Patterns[payload.Identifier] = Tuple.Create(category, pattern);
				payloads.Add(payload);
			}
		}
		Matcher = new PatternSearcher(payloads.ToArray());
	}

	private static GuidPayload CreatePayload(string text)
	{
		Guid id = Guid.NewGuid();
		return new GuidPayload(TextEncoding.GetBytes(text), id);
	}

	public static UrlCategory Categorize(string url)
	{
		if (string.IsNullOrEmpty(url))
		{
			return UrlCategory.None;
		}
		return SafeInvoker.GetWithLogger<UrlCategory>((IBasicLogger)Logger, () => Classify(url), UrlCategory.None, null, null);
	}

	private static UrlCategory Classify(string url)
	{
		string lowerUrl = url.ToLowerInvariant();
		// Uses the same UTF-16 encoding as the patterns, so matching byte sequences line up two
		// bytes per character.
		byte[] bytes = TextEncoding.GetBytes(lowerUrl);
		if (!bytes.Any()) {
			return UrlCategory.None;
		}
		EntryKey match = Matcher.ReadChunk(bytes, 0L, bytes.Length);
		if (match.Owner() == null) {
			return UrlCategory.None;
		}
		Tuple<UrlCategory, string> value;
		if (!Patterns.TryGetValue(match.Owner().Identifier, out value)) {
			return UrlCategory.None;
		}
		// A pattern of 8 or more characters counts wherever it is found.
		if (value.Item2.Length > ShortPatternLength) {
			return value.Item1;
		}
		long position = match.Id();
		// The code treats Id() as a byte offset and decodes the two bytes before it as one char;
		// for offset 14, bytes 12 and 13 give char index 6.
		if (position >= 2 && Separators.Contains(BitConverter.ToChar(bytes, (int)(position - 2)))) {
			return value.Item1;
		}
		return UrlCategory.None;
	}

	private static string GetCategoryFilePath(string fileName)
	{
		return Path.Combine(Path.Combine(AppPaths.GetExecutableFolder(), CategoriesFolder), fileName);
	}

	private static string[] ReadLines(string path)
	{
		// A missing file yields no lines, so that category contributes no patterns.
		if (!File.Exists(path)) {
			return new string[0];
		}
		return File.ReadAllLines(path);
	}

	private static string[] LoadCategoryLines(UrlCategory category)
	{
		string fileName;
		switch (category)
		{
		case UrlCategory.SocialNetworks:
			fileName = SocialNetworksFile;
			break;
		case UrlCategory.AdultSites:
			fileName = AdultSitesFile;
			break;
		// None and Other have no file, so the empty name returns no lines.
		case UrlCategory.None:
		case UrlCategory.Other:
			fileName = string.Empty;
			break;
		case UrlCategory.DatingSites:
			fileName = DatingSitesFile;
			break;
		case UrlCategory.CloudApplications:
			fileName = CloudApplicationsFile;
			break;
		case UrlCategory.P2PApplications:
			fileName = P2PApplicationsFile;
			break;
		default:
			// Only reachable for undefined enum values; the constructor passes just the five
			// file-backed categories.
			throw new ArgumentOutOfRangeException("category", category, "Not implemented url category");
		}
		if (string.IsNullOrEmpty(fileName)) {
			return new string[0];
		}
		return ReadLines(GetCategoryFilePath(fileName));
	}
}

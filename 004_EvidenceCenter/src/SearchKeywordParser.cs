/*
 * Pulls the search phrase out of a stored URL. A compiled combined regex decides whether a URL
 * counts as a search page, DetectEngine names the engine by testing per-engine patterns in turn,
 * and ExtractKeyword parses the query string and reads the parameter chosen for that engine.
 * GetKeyword, GetTypedKeyword and GetAbstractionKeyword use the engine type already stored on a
 * record and still require the combined regex to match, while ParseKeyword detects the engine
 * itself and skips that check. Every public path runs inside SafeInvoker, with string.Empty or
 * SearchEngineType.None passed as the fallback.
 */
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Web;
using EvidenceCenter.Base;

public static class SearchKeywordParser
{
    /// <summary>
    /// Only the first '?' in a URL counts as the start of the query in ExtractKeyword.
    /// </summary>
    private const char QuerySeparator = '?';

    private const string QParameter = "q";

    private const string QueryParameter = "query";

    private const string TextParameter = "text";

    private const string PParameter = "p";

    private const string WdParameter = "wd";

    private const string WordParameter = "word";

    private const string SearchKeywordParameter = "search_keyword";

    /// <summary>
    /// None of these patterns is anchored, so a matching fragment anywhere in the URL text counts,
    /// including inside another site's query string.
    /// </summary>
    private const string GooglePattern = @"google\.[a-z0-9]{2,6}/(?:webhp|search)";

    private const string YandexPattern = @"yandex\.ru/((images|video)/(touch/)?)?(yandsearch|search)|market\.yandex\.ru";

    private const string MailPattern = @"go\.mail\.ru/(search|news|realtime|m)";

    private const string RamblerPattern = @"rambler\.ru/search";

    private const string BingPattern = @"bing\.com/((images|videos|news)/)?search";

    private const string YahooPattern = @"search\.yahoo\.com(?:/yhs)?/(search|mobile/s)";

    private const string QipPattern = @"search\.((photo|video)\.)?qip\.ru/search";

    private const string IcqPattern = @"search\.icq\.com/search|video\.icq\.com/video";

    private const string AportPattern = @"aport\.ru/search";

    private const string BaiduPattern = @"baidu\.a-z0-9{2,6}/(s|ns|f|search|v)|m\.baidu\.com";

    private const string BlekkoPattern = @"blekko\.com/ws";

    private const string DuckDuckGoPattern = @"duckduckgo\.com/\?q";

    private const string SogouPattern = @"soso\.com/q|sogou\.com/(web|news|weixin|zhihu|s|pics|v)";

    private const string YebolPattern = @"yebol\.com/a";

    private const string YoudaoPattern = @"youdao\.com/(search|dict)";

    private const string AskPattern = @"ask\.com/(web|pictures|youtube|news)";

    private const string AolPattern = @"search\.aol\.com/(aol/)?(search|image|network)";

    /// <summary>
    /// Joins seventeen decoded pieces with a decoded separator into one pattern. Static
    /// initializers run in textual order, so this field is set before SearchUrlMatcher below reads
    /// it.
    /// </summary>
    private static readonly string CombinedPattern = string.Join(ProfileHolder.DecodeString("", 9), new string[]
    {
        ProfileHolder.DecodeString("", 9),
        ProfileHolder.DecodeString("", 9),
        ProfileHolder.DecodeString("", 9),
        ProfileHolder.DecodeString("", 9),
        ProfileHolder.DecodeString("", 9),
        ProfileHolder.DecodeString("", 9),
        ProfileHolder.DecodeString("", 9),
        ProfileHolder.DecodeString("", 9),
        ProfileHolder.DecodeString("", 9),
        ProfileHolder.DecodeString("", 9),
        ProfileHolder.DecodeString("", 9),
        ProfileHolder.DecodeString("", 9),
        ProfileHolder.DecodeString("", 9),
        ProfileHolder.DecodeString("", 9),
        ProfileHolder.DecodeString("", 9),
        ProfileHolder.DecodeString("", 9),
        ProfileHolder.DecodeString("", 9)
    });

    /// <summary>
    /// Built once and shared by all calls. Without RegexOptions.IgnoreCase the match is
    /// case-sensitive, so a URL whose host is written in upper-case letters is not treated as a
    /// search URL.
    /// </summary>
    public static readonly Regex SearchUrlMatcher = new Regex(CombinedPattern, RegexOptions.Compiled | RegexOptions.CultureInvariant);

    /// <summary>
    /// Read from AppServices.SecondaryStore on each access and handed to SafeInvoker.GetWithLogger
    /// in the detection and extraction paths.
    /// </summary>
    private static ITaskLogger Logger
    {
        get { return AppServices.SecondaryStore; }
    }

    /// <summary>
    /// This check is used only by ExtractSearchKeyword. A null or empty URL returns false without
    /// running the regex.
    /// </summary>
    private static bool IsSearchUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return false;
        }
        return SearchKeywordParser.SearchUrlMatcher.IsMatch(url);
    }

    /// <summary>
    /// Detects the engine from the URL text and then URL-decodes the chosen parameter. Unlike
    /// ExtractSearchKeyword, it does not require SearchUrlMatcher to match, so any URL with a query
    /// string can yield a value. string.Empty is passed to SafeInvoker.Get as the fallback.
    /// </summary>
    public static string ParseKeyword(string url)
    {
        return SafeInvoker.Get<string>(() => HttpUtility.UrlDecode(SearchKeywordParser.ExtractKeyword(url)), string.Empty, null, null);
    }

    /// <summary>
    /// Takes the link from a FavoriteRecord cast, so an IUrl of another class throws
    /// InvalidCastException here, outside SafeInvoker. The record's stored engine type is used
    /// instead of detecting it.
    /// </summary>
    public static string GetKeyword(IUrl url)
    {
        return SearchKeywordParser.ExtractSearchKeyword(((FavoriteRecord)url).GetLink(), url.SearchEngineType);
    }

    /// <summary>
    /// Same cast and the same InvalidCastException for an ITypedUrl that is not a FavoriteRecord.
    /// </summary>
    public static string GetTypedKeyword(ITypedUrl url)
    {
        return SearchKeywordParser.ExtractSearchKeyword(((FavoriteRecord)url).GetLink(), url.SearchEngineType);
    }

    /// <summary>
    /// Reads Url directly, so no cast is involved.
    /// </summary>
    public static string GetAbstractionKeyword(IDataAbstraction data)
    {
        return SearchKeywordParser.ExtractSearchKeyword(data.Url, data.SearchEngineType);
    }

    /// <summary>
    /// An empty URL returns string.Empty at once. Otherwise the URL must match SearchUrlMatcher
    /// before the keyword for the given engine is extracted and URL-decoded.
    /// </summary>
    private static string ExtractSearchKeyword(string url, SearchEngineType engineType)
    {
        if (!string.IsNullOrEmpty(url))
        {
            return SafeInvoker.GetWithLogger<string>(SearchKeywordParser.Logger, () => SearchKeywordParser.IsSearchUrl(url) ? HttpUtility.UrlDecode(SearchKeywordParser.ExtractKeyword(url, engineType)) : string.Empty, string.Empty, null, null);
        }

        return string.Empty;
    }

    private static string ExtractKeyword(string url)
    {
        return SearchKeywordParser.ExtractKeyword(url, SearchKeywordParser.DetectEngineType(url));
    }

    private static string ExtractKeyword(string url, SearchEngineType engineType)
    {
        if (string.IsNullOrEmpty(url))
        {
            return string.Empty;
        }

        int queryStart = url.IndexOf(QuerySeparator);
        if (queryStart == -1)
        {
            return string.Empty;
        }

        // A '?' in the last position leaves an empty query. For example, "a.com/search?" has
        // length 13 and its '?' at index 12, which equals Length - 1.
        if (queryStart >= url.Length - 1)
        {
            return string.Empty;
        }

        // Turning '#' into '&' lets parameters after a fragment marker be parsed as well:
        // "x=1#q=cat" yields the keys x and q. If a key appears both before and after the '#', the
        // indexer returns both values joined by a comma.
        NameValueCollection parameters = HttpUtility.ParseQueryString(url.Substring(queryStart + 1).Replace('#', '&'));
        string keyword;
        // Each case reads the value of the key used by that engine. The NameValueCollection
        // indexer returns null when the key is absent.
        switch (engineType)
        {
            case SearchEngineType.Baidu:
                // Baidu tries one key first and does a second lookup only when the first returns
                // null.
                keyword = parameters[ProfileHolder.DecodeString("", 19)];
                if (keyword != null)
                {
                    return keyword;
                }
                return parameters[ProfileHolder.DecodeString("", 19)];
            case SearchEngineType.Yahoo:
                return parameters[ProfileHolder.DecodeString("", 19)];
            case SearchEngineType.ICQ:
                // ICQ uses the same two-step lookup as Baidu.
                keyword = parameters[ProfileHolder.DecodeString("", 19)];
                if (keyword != null)
                {
                    return keyword;
                }
                return parameters[ProfileHolder.DecodeString("", 19)];
            case SearchEngineType.Rambler:
            case SearchEngineType.QIP:
            case SearchEngineType.Sogou:
                return parameters[ProfileHolder.DecodeString("", 19)];
            case SearchEngineType.Yandex:
                return parameters[ProfileHolder.DecodeString("", 19)];
            case SearchEngineType.Google:
            case SearchEngineType.Mail:
            case SearchEngineType.Bing:
            case SearchEngineType.Aport:
            case SearchEngineType.DuckDuckGo:
            case SearchEngineType.YouDao:
            case SearchEngineType.Ask:
            case SearchEngineType.AOL:
                return parameters[ProfileHolder.DecodeString("", 19)];
            case SearchEngineType.Blekko:
            case SearchEngineType.YeBol:
                // Blekko and YeBol use no named key here. parameters[0] is the value of the first
                // parsed parameter, whatever its name.
                return parameters[0];
            default:
                // SearchEngineType.None and any engine not listed above also fall back to the
                // first parameter's value.
                return parameters[0];
        }
    }

    /// <summary>
    /// A null or empty URL gives SearchEngineType.None without calling DetectEngine. None is also
    /// passed as the fallback to SafeInvoker.GetWithLogger.
    /// </summary>
    public static SearchEngineType DetectEngineType(string url)
    {
        if (!string.IsNullOrEmpty(url))
        {
            return SafeInvoker.GetWithLogger<SearchEngineType>(SearchKeywordParser.Logger, () => SearchKeywordParser.DetectEngine(url), SearchEngineType.None, null, null);
        }

        return SearchEngineType.None;
    }

    /// <summary>
    /// The patterns are tested in a fixed order and the first match wins, so a URL that fits
    /// several patterns gets the earlier engine. Reordering these checks changes the results. The
    /// static Regex.IsMatch builds each pattern through Regex's internal cache instead of keeping a
    /// compiled instance.
    /// </summary>
    private static SearchEngineType DetectEngine(string url)
    {
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.Google;
        }
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.Yandex;
        }
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.Mail;
        }
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.Rambler;
        }
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.Bing;
        }
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.Yahoo;
        }
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.QIP;
        }
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.ICQ;
        }
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.Aport;
        }
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.Baidu;
        }
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.Blekko;
        }
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.DuckDuckGo;
        }
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.Sogou;
        }
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.YeBol;
        }
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.YouDao;
        }
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.Ask;
        }
        if (Regex.IsMatch(url, ProfileHolder.DecodeString("", 6)))
        {
            return SearchEngineType.AOL;
        }
        // Nothing matched. ExtractKeyword then takes its default branch and returns the first
        // parameter's value.
        return SearchEngineType.None;
    }
}

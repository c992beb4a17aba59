/*
 * Builds and runs Elasticsearch queries over per-profile indices whose names share one prefix,
 * using a NEST client taken from a background search process. Index and profile key names come
 * from a key abstraction type mapped to an integer kind. Each search entry point first gets the
 * client, waiting up to 15 minutes for initialization. It then either aggregates profile, KAT and
 * container ids, aggregates original ids, or returns hits, with invalid responses yielding null or
 * false. Helpers escape query text, add wildcards, batch term filters into chunks of 1000, and map
 * predefined search-type names to lexer token ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Fennetor.Core.Logging;
using Fennetor.Search.Elasticsearch.Runtime;
using Elasticsearch.Net;
using EvidenceCenter.Base;
using Nest;

public static class SearchQueries
{
    /// <summary>
    /// Matches every index named by FormatProfileKey, since those names start with the same "bec_"
    /// prefix, so searches against this pattern span all profiles at once.
    /// </summary>
    public const string IndexPattern = "bec_*";

    /// <summary>
    /// Built once during type initialization from the property names of all indexed search
    /// properties.
    /// </summary>
    public static readonly HashSet<string> PredefinedFieldNames =
        new HashSet<string>(SearchProperty.IndexedProperties.Select(property => property.PropertyName()));

    /// <summary>
    /// Equals the -1 literal that SearchIds uses as its default limit and that GetProfileBuckets
    /// passes to LowerCaseFieldQuery.Create.
    /// </summary>
    public const int NotSet = -1;
    /// <summary>
    /// Caps TrySearch at the first 10000 hits, starting from offset 0.
    /// </summary>
    private const int MaxResultSize = 10000;
    private const string ParseQueryFailedPrefix = "Failed to parse query ";
    private const string AllShardsFailed = "all shards failed";
    private const string OtherWord = "OTHER_WORD";
    private const string IndexNamePrefix = "IndexEs__";
    private const string ProfileIndexPrefix = "bec_";
    private const string Wildcard = "*";
    private const string EscapeCharacter = "\\";
    /// <summary>
    /// Each angle bracket in a query is turned into a space before escaping; each reserved
    /// character then gets a backslash in front of it.
    /// </summary>
    private static readonly char[] AngleBrackets = {'>', '<'};
    private static readonly char[] WildcardChars = {'~', '*', '?'};
    private static readonly char[] ReservedChars =
        {'+', '-', '=', '&', '|', '!', '(', ')', '{', '}', '[', ']', '^', '"', ':', '\\', '/'};

    public static IDatabaseSession DefaultContext => AppServices.GetNetworkFilter();

    /// <summary>
    /// One shared instance is registered under both the "default" and "default_search" analyzer
    /// names in ConfigureIndex, so indexed text and query text go through the same analyzer.
    /// </summary>
    private class BelkaAnalyzer : AnalyzerBase
    {
        public const string DefaultAnalyzerName = "default";
        public const string DefaultSearchAnalyzerName = "default_search";
        private static readonly BelkaAnalyzer instance = new BelkaAnalyzer();

        private BelkaAnalyzer() : base("belka-analyzer")
        {
        }

        public static BelkaAnalyzer GetInstance()
        {
            return instance;
        }
    }

    public static readonly List<PredefinedSearchEnum> DefaultSearchTypes =
        new List<PredefinedSearchEnum>
        {
            PredefinedSearchEnum.BitcoinAddress
        };

    /// <summary>
    /// Keys are matched case-insensitively; "URL" expands to three search types and every other
    /// name to exactly one.
    /// </summary>
    private static readonly
        Dictionary<string, List<PredefinedSearchEnum>> PredefinedTypesByName =
            new Dictionary<string, List<PredefinedSearchEnum>>(
                StringComparer.OrdinalIgnoreCase)
            {
                {
                    "SSN", new List<PredefinedSearchEnum>
                    {
                        PredefinedSearchEnum.USASocialSecurityNumber
                    }
                },
                {
                    "RUSSIAN_PASSPORT", new List<PredefinedSearchEnum>
                    {
                        PredefinedSearchEnum.RuPassport
                    }
                },
                {
                    "RUSSIAN_SNILS", new List<PredefinedSearchEnum>
                    {
                        PredefinedSearchEnum.RuSnils
                    }
                },
                {
                    "PHONE_NUM", new List<PredefinedSearchEnum>
                    {
                        PredefinedSearchEnum.PhoneNumber
                    }
                },
                {
                    "RUSSIAN_INN", new List<PredefinedSearchEnum>
                    {
                        PredefinedSearchEnum.RuTaxpayerId
                    }
                },
                {
                    "FILEPATH", new List<PredefinedSearchEnum>
                    {
                        PredefinedSearchEnum.Filepath
                    }
                },
                {
                    "CREDIT_CARD", new List<PredefinedSearchEnum>
                    {
                        PredefinedSearchEnum.CreditCard
                    }
                },
                {
                    "MAC_ADDRESS", new List<PredefinedSearchEnum>
                    {
                        PredefinedSearchEnum.MacAddress
                    }
                },
                {
                    "IP_ADDRESS", new List<PredefinedSearchEnum>
                    {
                        PredefinedSearchEnum.IpAddress
                    }
                },
                {
                    "POSTAL_CODE", new List<PredefinedSearchEnum>
                    {
                        PredefinedSearchEnum.PostalCode
                    }
                },
                {
                    "EMAIL_ADDRESS", new List<PredefinedSearchEnum>
                    {
                        PredefinedSearchEnum.Email
                    }
                },
                {
                    "URL", new List<PredefinedSearchEnum>
                    {
                        PredefinedSearchEnum.VideoLink,
                        PredefinedSearchEnum.Url,
                        PredefinedSearchEnum.SearchEnginesResults
                    }
                }
            };

    /// <summary>
    /// Rekeys the table by lexer token id. Static initializers run in textual order, so
    /// PredefinedTypesByName is already filled here; two names sharing one token id would make
    /// ToDictionary throw during type initialization.
    /// </summary>
    private static readonly Dictionary<int, List<PredefinedSearchEnum>> PredefinedTypesById =
        PredefinedTypesByName.ToDictionary(pair => PredefinedSearchLexer.GetTokenType(pair.Key), pair => pair.Value);

    /// <summary>
    /// Token id of OTHER_WORD, which IsNotOtherWord compares against.
    /// </summary>
    private static readonly int OtherWordId = PredefinedSearchLexer.GetTokenType("OTHER_WORD");

    public static bool IsNotOtherWord(int typeId)
    {
        return typeId != OtherWordId;
    }

    /// <summary>
    /// Gives false and null types for any token id that is not one of the predefined names.
    /// </summary>
    public static bool TryGetPredefinedTypes(int typeId, out List<PredefinedSearchEnum> types)
    {
        return PredefinedTypesById.TryGetValue(typeId, out types);
    }

    /// <summary>
    /// Example: a key whose type falls in the default branch with enum value 7 gives "IndexEs__7";
    /// every type listed in GetIndexKind gives "IndexEs__44".
    /// </summary>
    public static string BuildIndexName(IProfileItemKeyAbstraction key)
    {
        return string.Format("{0}{1}", "IndexEs__", GetIndexKind(key));
    }

    public static string BuildProfileKey(Guid profileId, IProfileItemKeyAbstraction key)
    {
        return FormatProfileKey(profileId, key.KeyAbstractionType);
    }

    /// <summary>
    /// The N format writes the Guid as 32 hex digits without hyphens, so an Email key gives "bec_"
    /// followed by those 32 digits and "_44".
    /// </summary>
    public static string FormatProfileKey(Guid profileId, KeyAbstractionType type)
    {
        return string.Format("{0}{1:N}_{2}", "bec_", profileId, GetIndexKind(type));
    }

    private static int GetIndexKind(IProfileItemKeyAbstraction key)
    {
        return GetIndexKind(key.KeyAbstractionType);
    }

    /// <summary>
    /// Every listed type maps to the same kind 44, so those types share one index name per profile;
    /// any other type uses its own enum integer value.
    /// </summary>
    private static int GetIndexKind(KeyAbstractionType type)
    {
        switch (type)
        {
            case KeyAbstractionType.Domain:
                return 44;
            case KeyAbstractionType.BookmarkUrl:
                return 44;
            case KeyAbstractionType.SmartPhoneAccountEmail:
                return 44;
            case KeyAbstractionType.ChatPaypalUrl:
                return 44;
            case KeyAbstractionType.OnlineUrlForm:
                return 44;
            case KeyAbstractionType.Email:
                return 44;
            case KeyAbstractionType.GooglePaypalUrl:
                return 44;
            case KeyAbstractionType.RussianInn:
                return 44;
            case KeyAbstractionType.MacAddress:
                return 44;
            case KeyAbstractionType.Name:
                return 44;
            case KeyAbstractionType.Ipv4Address:
                return 44;
            case KeyAbstractionType.Url:
                return 44;
            default:
                return (int) type;
        }
    }

    /// <summary>
    /// Sets the shared analyzer for both indexing and searching, then maps type T by automapping
    /// its properties.
    /// </summary>
    public static CreateIndexDescriptor ConfigureIndex<T>(CreateIndexDescriptor descriptor)
        where T : class
    {
        return descriptor.Settings(
                settings => settings.Analysis(analysis => analysis.Analyzers(analyzers => analyzers.UserDefined("default", BelkaAnalyzer.GetInstance()).UserDefined("default_search", BelkaAnalyzer.GetInstance()))))
            .Mappings(mappings => mappings.Map<T>(mapping => mapping.AutoMap()));
    }

    /// <summary>
    /// Runs a query_string query across every field, with AND as the default operator, so all terms
    /// in the text must match.
    /// </summary>
    public static IReadOnlyCollection<QueryContainer> BuildQueryStringQuery(string query)
    {
        return new QueryContainer[]
        {
            new QueryStringQuery
            {
                Fields = "*",
                Query = query,
                DefaultOperator = Operator.And
            }
        };
    }

    /// <summary>
    /// Example: "a&lt;b:c" first becomes "a b:c"; the colon at index 3 then gets a backslash,
    /// giving a b\:c. Text with no reserved characters is returned after the bracket replacement
    /// alone.
    /// </summary>
    public static string EscapeQueryString(string query)
    {
        query = TextUtil.ReplaceChars(query, AngleBrackets, ' ');
        if (query.IndexOfAny(ReservedChars) < 0)
        {
            return query;
        }

        // Insertion runs from the last index backwards, so each insert shifts only characters that
        // are already handled and the remaining indices stay valid.
        foreach (var index in SequenceExtensions.IndicesWhere<char>(query, c => ReservedChars.Contains(c)).Reverse())
        {
            query = query.Insert(index, "\\");
        }

        return query;
    }

    /// <summary>
    /// Splits values into chunks of 1000 and builds one query per chunk. Example: 2500 values give
    /// three queries for 1000, 1000 and 500 values. With zero values the capacity works out to 1
    /// because integer division truncates -1/1000 to 0.
    /// </summary>
    private static IReadOnlyCollection<QueryContainer> BatchBoolQueries<T>(
        this IReadOnlyCollection<T> values,
        Func<IEnumerable<T>, BoolQuery> selector)
    {
        var queries = new List<QueryContainer>((values.Count - 1) / 1000 + 1);
        SequenceExtensions.ProcessChunks(values, 1000, (chunk, chunkIndex) => { queries.Add(selector(chunk)); });
        return queries;
    }

    /// <summary>
    /// Null or shorter than 3 characters; every search entry point that checks this returns null
    /// instead of querying.
    /// </summary>
    private static bool IsTooShort(string query)
    {
        return query == null || query.Length < 3;
    }

    /// <summary>
    /// Returns null when no search process exists or when it does not finish initializing within 15
    /// * 60 * 1000 ms, which is 15 minutes.
    /// </summary>
    private static ElasticClient GetClient()
    {
        var process = ProfileWorkQueue.GetElasticsearchProcess();
        if (process == null)
        {
            return null;
        }

        if (process.WaitForInitialization(15 * 60 * 1000))
        {
            return process.Client;
        }

        return null;
    }

    /// <summary>
    /// Returns one tuple per profile and KAT that has hits, holding the profile id, the KAT and the
    /// set of container ids. Size 0 means no hits come back, only the nested aggregations, whose
    /// bucket sizes are unbounded through int.MaxValue.
    /// </summary>
    public static IReadOnlyCollection<Tuple<int, int, ISet<int>>> GetProfileBuckets(
        string query,
        bool caseSensitive)
    {
        if (IsTooShort(query))
        {
            return null;
        }

        var client = GetClient();
        if (client == null)
        {
            return null;
        }

        var filterQuery = LowerCaseFieldQuery.Create(query, caseSensitive, -1);
        var response = client.Search<object>(
            search => search
                .Index(IndexPattern)
                .Size(0)
                .Aggregations(
                    aggregations => aggregations.Filter(
                        "filter",
                        filter => filter
                            .Filter(container => container.Bool(boolQuery => filterQuery))
                            .Aggregations(
                                profileAggregations => profileAggregations.Terms(
                                    "profiles",
                                    profileTerms => profileTerms
                                        .Field(SearchProperty.ProfileId.PropertyName())
                                        .Size(int.MaxValue)
                                        .Aggregations(
                                            katAggregations => katAggregations.Terms(
                                                "kats",
                                                katTerms => katTerms
                                                    .Field(SearchProperty.KAT.PropertyName())
                                                    .Size(int.MaxValue)
                                                    .Aggregations(
                                                        containerAggregations => containerAggregations.Terms(
                                                            "containers",
                                                            containerTerms => containerTerms
                                                                .Field(SearchProperty.ContainerId.PropertyName())
                                                                .Size(int.MaxValue))))))))));
        // A null result here cannot be told apart from a too-short query or a missing client.
        if (!response.IsValid)
        {
            return null;
        }

        var filterAggregate = response.Aggregations.Filter("filter");
        var profiles = filterAggregate?.Terms("profiles");
        if (profiles == null)
        {
            return null;
        }

        return profiles.Buckets
            .SelectMany(
                profileBucket =>
                {
                    // Profile buckets whose key is not an integer contribute nothing.
                    if (!int.TryParse(profileBucket.Key, out var profileId))
                    {
                        return Enumerable.Empty<Tuple<int, int, ISet<int>>>();
                    }

                    return profileBucket.Terms("kats").Buckets
                        .Select(
                            katBucket =>
                            {
                                if (!int.TryParse(katBucket.Key, out var kat))
                                {
                                    return null;
                                }

                                var containers = katBucket.Terms("containers").Buckets;
                                // The set is null when the KAT bucket has no container buckets at
                                // all. It is empty when container buckets exist but none of their
                                // keys parse as integers.
                                if (containers.Count == 0)
                                {
                                    return Tuple.Create(profileId, kat, (ISet<int>) null);
                                }

                                var containerIds = new HashSet<int>();
                                foreach (var containerBucket in containers)
                                {
                                    if (int.TryParse(containerBucket.Key, out var containerId))
                                    {
                                        containerIds.Add(containerId);
                                    }
                                }

                                return Tuple.Create(profileId, kat, (ISet<int>) containerIds);
                            })
                        .Where(tuple => tuple != null);
                })
            .ToList();
    }

    /// <summary>
    /// Each chunk becomes a bool query whose should clauses are one term per value, with
    /// minimum_should_match 1, so a document matches the chunk when its field equals any value in
    /// it.
    /// </summary>
    public static IReadOnlyCollection<QueryContainer> BuildTermsQuery(
        this IReadOnlyCollection<int> values,
        string field)
    {
        return values.BatchBoolQueries(
            chunk => new BoolQuery
            {
                MinimumShouldMatch = 1,
                Should = chunk
                    .Select(value => new TermQuery {Field = field, Value = value})
                    .Select(term => new QueryContainer(term))
            });
    }

    /// <summary>
    /// Returns null when the query is too short, kats is empty, there is no client or the response
    /// is invalid. Otherwise it returns the distinct original ids of matching documents.
    /// </summary>
    public static IEnumerable<int> SearchIds(
        string query,
        IReadOnlyCollection<int> kats,
        bool caseSensitive,
        int limit = -1,
        IReadOnlyCollection<int> containerIds = null)
    {
        if (IsTooShort(query))
        {
            return null;
        }

        if (kats.Count == 0)
        {
            return null;
        }

        var client = GetClient();
        if (client == null)
        {
            return null;
        }

        // All filters go into one bool filter clause, so a document must satisfy the KAT term
        // chunks, the text query and, when given, the container term chunks together.
        IEnumerable<QueryContainer> filters = BuildTermsQuery(kats, SearchProperty.KAT.PropertyName());
        filters = filters.Append(new QueryContainer(LowerCaseFieldQuery.Create(query, caseSensitive, limit)));
        if (containerIds != null && containerIds.Count > 0)
        {
            filters = filters.Concat(BuildTermsQuery(containerIds, SearchProperty.ContainerId.PropertyName()));
        }

        var response = client.Search<object>(search =>
            search
                .Index(IndexPattern)
                .Size(0)
                .Aggregations(aggregations =>
                    aggregations.Filter("filter",
                        filter => filter.Filter(container =>
                                container.Bool(boolQuery => boolQuery.Filter(filters.ToArray())))
                            .Aggregations(idAggregations => idAggregations.Terms("ids",
                                terms => terms.Field(SearchProperty.OriginalId.PropertyName()).Size(int.MaxValue))))));
        if (!response.IsValid)
        {
            return null;
        }

        var filterAggregate = response.Aggregations.Filter("filter");
        var ids = filterAggregate?.Terms("ids");
        if (ids == null)
        {
            return null;
        }

        // The result is evaluated lazily over buckets that are already fetched. Keys that fail to
        // parse become -1 and, like any zero or negative id, are removed by the id > 0 filter.
        return ids.Buckets
            .Select(
                bucket =>
                {
                    if (!int.TryParse(bucket.Key, out var id))
                    {
                        return -1;
                    }

                    return id;
                })
            .Where(id => id > 0);
    }

    /// <summary>
    /// Searches the index named by query.Field. Matches in every field are highlighted with the
    /// plain highlighter, up to 10 span fragments per field, wrapped in
    /// "&lt;&lt;&lt;em&gt;&gt;&gt;" and "&lt;&lt;&lt;/em&gt;&gt;&gt;" markers. The stored fields
    /// for every SearchProperty are requested.
    /// </summary>
    public static bool TrySearch(FieldQuery query, ElasticClient client, IBasicLogger logger,
        out IReadOnlyCollection<IHit<object>> hits)
    {
        var response = client.Search<object>(search => search
            .Index(query.Field)
            .From(0)
            .Size(MaxResultSize)
            .Query(container => new QueryContainer(query.Query))
            .Highlight(highlight => highlight.Fields(field => field.Field("*")
                .Type(HighlighterType.Plain)
                .NumberOfFragments(10)
                .Fragmenter(HighlighterFragmenter.Span)
                .PreTags("<<<em>>>")
                .PostTags("<<</em>>>")))
            .StoredFields(fields =>
            {
                // Registers each property name on the same fields descriptor, which is then
                // returned to NEST.
                EnumerableExtensions.ForEach(SearchProperty.GetAll(), property => { fields.Field(property.PropertyName()); });
                return fields;
            }));
        if (!response.IsValid)
        {
            // On failure the user-facing message from GetErrorMessage is logged and hits is set to
            // null before returning false.
            logger.LogError(GetErrorMessage(response));
            hits = null;
            return false;
        }

        hits = response.Hits;
        return true;
    }

    /// <summary>
    /// Example: AppendWildcard("abc") gives "abc*", PrependWildcard gives "*abc" and WrapWildcard
    /// gives "*abc*"; the value is not escaped first.
    /// </summary>
    public static string AppendWildcard(string value)
    {
        return value + Wildcard;
    }

    public static string PrependWildcard(string value)
    {
        return Wildcard + value;
    }

    public static string WrapWildcard(string value)
    {
        return Wildcard + value + Wildcard;
    }

    /// <summary>
    /// Posts a serialized body wrapping the raw query text, together with the values 0 and 500,
    /// through the low-level client to every index matching IndexPattern. This skips the typed
    /// query DSL.
    /// </summary>
    public static bool TrySearchRaw(string query, IBasicLogger logger,
        out IReadOnlyCollection<IHit<object>> hits)
    {
        var client = GetClient();
        if (client == null)
        {
            hits = null;
            return false;
        }

        var body = new PagedQuery<QueryStringOptions<QueryClause<string>>, int, int>(
            new QueryStringOptions<QueryClause<string>>(new QueryClause<string>(query)), 0, 500);
        var response = client.LowLevel.Search<SearchResponse<object>>(IndexPattern,
            PostData.Serializable(body));
        if (!response.IsValid)
        {
            logger.LogError(GetErrorMessage(response));
            hits = null;
            return false;
        }

        hits = response.Hits;
        return true;
    }

    /// <summary>
    /// Runs a prebuilt query against all profile indices and returns at most the first 500 hits.
    /// </summary>
    public static bool TrySearchQuery(QueryContainer query, IBasicLogger logger,
        out IReadOnlyCollection<IHit<object>> hits)
    {
        var client = GetClient();
        if (client == null)
        {
            hits = null;
            return false;
        }

        var response = client.Search<object>(search => search
            .Index(IndexPattern)
            .From(0)
            .Size(500)
            .Query(container => query));
        if (!response.IsValid)
        {
            logger.LogError(GetErrorMessage(response));
            hits = null;
            return false;
        }

        hits = response.Hits;
        return true;
    }

    /// <summary>
    /// Turns a failed response into a message for the user. A 503 from the HTTP layer means the
    /// engine could not start, and a query parse failure on the shards suggests quoting the text.
    /// Anything else falls back to the response's debug information.
    /// </summary>
    private static string GetErrorMessage(ISearchResponse<object> response)
    {
        if (response.OriginalException is ElasticsearchClientException clientException &&
            clientException.InnerException is WebException webException &&
            webException.Response is HttpWebResponse httpResponse &&
            httpResponse.StatusCode == HttpStatusCode.ServiceUnavailable)
        {
            return "Search engine cannot be started. Probably same Case (or it's copy) is already opened on the same PC. Cause: \"" +
                   clientException.Message + "\"";
        }

        var error = response.ServerError?.Error;
        if (TextUtil.AreEqual("all shards failed", error?.Reason))
        {
            // Only the first failed shard's reason is checked. Example: "Failed to parse query
            // [a:b]" gives "Searching for [a:b] is failed, enclose it with double quotes symbol
            // (\") and try again".
            var reason = error.FailedShards?.FirstOrDefault()
                ?.Reason?.Reason;
            if (!string.IsNullOrEmpty(reason) && TextUtil.StartsWith(reason, "Failed to parse query "))
            {
                return "Searching for " + reason.Substring("Failed to parse query ".Length) +
                       " is failed, enclose it with double quotes symbol (\") and try again";
            }
        }

        return "Search engine return error: " + response.DebugInformation;
    }
}

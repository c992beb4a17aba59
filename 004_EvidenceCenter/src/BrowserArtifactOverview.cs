/*
 * Tallies browser artifacts and later writes the results to the database. ProcessArtifacts creates
 * an ArtifactTally for each call and passes its Initialize, Record and CollectRows methods to
 * StoreBase.VisitItemsCounted. Record counts occurrences in concurrent dictionaries. CollectRows
 * turns those counts into MetadataRecord rows and adds one (group, owner, type, count) tuple,
 * appending both to this instance's two lists. Persist inserts the metadata rows and, for each
 * tuple, writes overview, artifact and profile counts inside the caller's transaction, while
 * IsReady reports whether anything has been gathered.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;

// ReSharper disable once CheckNamespace
internal sealed class BrowserArtifactOverview : StoreBase
{
    /// <summary>
    /// Rows appended by each tally's CollectRows and inserted in one call by Persist.
    /// </summary>
    private readonly IList<MetadataRecord> metadataRecords = new List<MetadataRecord>();
    /// <summary>
    /// One entry per CollectRows call: Item1 is the group id, Item2 the owner id, Item3 the
    /// artifact type and Item4 the artifact count. Neither list is cleared here, so data
    /// accumulates across ProcessArtifacts calls.
    /// </summary>
    private readonly IList<Tuple<int, int, BrowserArtifactType, int>> artifactCounts = new List<Tuple<int, int, BrowserArtifactType, int>>();

    public void ProcessArtifacts<T>(IEnumerable<T> artifacts) where T : class, IBrowserArtifact
    {
        // A new tally for each call keeps the counts of separate batches apart. Owner has to be
        // set before CollectRows runs, because CollectRows writes into this instance's lists.
        var tally = new ArtifactTally<T>();
        tally.Owner = this;

        // The three method groups are callbacks. VisitItemsCounted decides when each one runs and
        // supplies the group id, owner id and count that CollectRows receives.
        StoreBase.VisitItemsCounted<T>(artifacts, tally.Initialize, tally.Record, tally.CollectRows);
    }

    public override bool IsReady()
    {
        // True once any tally has added a tuple or a metadata row.
        return this.metadataRecords.Any() || this.artifactCounts.Any();
    }

    public override void Persist(IDatabaseSession session, IDbTransaction transaction)
    {
        session.ModelHelper.InsertEnumerableInTransaction(transaction, this.metadataRecords);

        // Entries are grouped by owner id (Item2). GroupBy keeps the insertion order inside each
        // group.
        var groups = this.artifactCounts.GroupBy(entry => entry.Item2);

        foreach (var group in groups)
        {
            var ownerId = group.Key;

            foreach (var entry in group)
            {
                var groupId = entry.Item1;
                var artifactType = entry.Item3;
                var count = entry.Item4;

                // Each artifact type maps to its own overview type. A type with no case here still
                // gets the artifact, profile and Browsers writes below the switch.
                switch (artifactType)
                {
                    case BrowserArtifactType.Session:
                        OverviewRecord.StoreOverview(transaction, groupId, ownerId, OverviewType.BrowserSessions, count);
                        break;
                    case BrowserArtifactType.TypedUrl:
                        OverviewRecord.StoreOverview(transaction, groupId, ownerId, OverviewType.TypedURLs, count);
                        break;
                    case BrowserArtifactType.Url:
                        OverviewRecord.StoreOverview(transaction, groupId, ownerId, OverviewType.URLs, count);
                        break;
                    case BrowserArtifactType.Cache:
                        OverviewRecord.StoreOverview(transaction, groupId, ownerId, OverviewType.Cache, count);
                        break;
                    case BrowserArtifactType.Cookie:
                        OverviewRecord.StoreOverview(transaction, groupId, ownerId, OverviewType.Cookies, count);
                        break;
                    case BrowserArtifactType.Download:
                        OverviewRecord.StoreOverview(transaction, groupId, ownerId, OverviewType.Downloads, count);
                        break;
                    case BrowserArtifactType.Password:
                        OverviewRecord.StoreOverview(transaction, groupId, ownerId, OverviewType.BrowserPasswords, count);
                        break;
                    case BrowserArtifactType.FormValue:
                        OverviewRecord.StoreOverview(transaction, groupId, ownerId, OverviewType.FormValues, count);
                        break;
                    case BrowserArtifactType.CreditCard:
                        // Credit cards go through the key-type mapping. When the mapping yields
                        // null, no overview row is written, but the general count is still reduced
                        // by count.
                        var overviewType = KeyTypeResolver.ToOverviewType(KeyAbstractionType.CreditCard);
                        if (overviewType != null)
                        {
                            OverviewRecord.StoreOverview(transaction, groupId, ownerId, overviewType.Value, count);
                        }

                        GeneralCountRecord.Remove(transaction, groupId, ownerId, KeyAbstractionType.CreditCard, count);

                        break;
                    case BrowserArtifactType.Favorite:
                        OverviewRecord.StoreOverview(transaction, groupId, ownerId, OverviewType.Favorites, count);
                        break;
                    case BrowserArtifactType.TopSites:
                        OverviewRecord.StoreOverview(transaction, groupId, ownerId, OverviewType.TopSites, count);
                        break;
                }

                BrowserArtifact.Insert(transaction, groupId, ownerId, artifactType, count);
                ProfileCountRecord.AddRecord(transaction, groupId, ownerId, count);

                // Every entry, whatever its type, also stores its count under the Browsers
                // overview.
                OverviewRecord.StoreOverview(transaction, groupId, ownerId, OverviewType.Browsers, count);
            }
        }
    }

    /// <summary>
    /// Per-batch state shared by the three callbacks. All the dictionaries stay null until
    /// Initialize runs, so Record and CollectRows depend on it running first.
    /// </summary>
    private sealed class ArtifactTally<TArtifact> where TArtifact : class, IBrowserArtifact
    {
        public BrowserArtifactType ArtifactType;
        public ConcurrentDictionary<UrlCategory, int> UrlCategoryCounts;
        public ConcurrentDictionary<BrowserType, int> BrowserCounts;
        public ConcurrentDictionary<SearchEngineType, int> SearchEngineCounts;
        public ConcurrentDictionary<string, int> MimeTypeCounts;
        public ConcurrentDictionary<string, int> UrlSchemeCounts;
        public ConcurrentDictionary<int, int> RankCounts;
        public BrowserArtifactOverview Owner;

        public ArtifactTally() { }

        internal void Initialize(TArtifact artifact)
        {
            // The batch type comes from the artifact passed here. Every row emitted later carries
            // this one type.
            this.ArtifactType = artifact.ArtifactType;
            this.UrlCategoryCounts = new ConcurrentDictionary<UrlCategory, int>();
            this.BrowserCounts = new ConcurrentDictionary<BrowserType, int>();
            this.SearchEngineCounts = new ConcurrentDictionary<SearchEngineType, int>();
            // Case-insensitive keys make, for example, "HTTP" and "http" count as one entry.
            this.MimeTypeCounts = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
            this.UrlSchemeCounts = new ConcurrentDictionary<string, int>();
            this.RankCounts = new ConcurrentDictionary<int, int>();
        }

        internal void Record(TArtifact artifact)
        {
            // The browser is counted for every artifact, before any type check.
            StoreBase.CountOccurrences<BrowserType>(this.BrowserCounts, artifact.BrowserType);

            var record = artifact as FavoriteRecord;
            // This branch has no return, so a FavoriteRecord goes on to the interface checks
            // below. A null scheme becomes an empty string because a ConcurrentDictionary key
            // cannot be null. Schemes are stored in MimeTypeCounts, which CollectRows writes under
            // the "UrlScheme" key.
            if (record != null)
            {
                StoreBase.CountOccurrences<string>(this.MimeTypeCounts, record.GetUrlScheme() ?? string.Empty);
            }

            var cacheItem = artifact as ICacheItem;
            if (cacheItem != null)
            {
                // MIME types are stored in UrlSchemeCounts, which CollectRows writes under the
                // "MimeType" key. The return skips the later checks.
                StoreBase.CountOccurrences<string>(this.UrlSchemeCounts, cacheItem.MimeType);
                return;
            }

            var download = artifact as IDownloadedFile;
            if (download != null)
            {
                StoreBase.CountOccurrences<UrlCategory>(this.UrlCategoryCounts, download.Category);
                return;
            }

            // The checks run in order and the first match returns. An artifact that implements
            // several of these interfaces is therefore counted only by the earliest one.
            var favorite = artifact as IFavorite;
            if (favorite != null)
            {
                StoreBase.CountOccurrences<UrlCategory>(this.UrlCategoryCounts, favorite.Category);
                return;
            }

            var topSite = artifact as ITopSite;
            if (topSite != null)
            {
                StoreBase.CountOccurrences<UrlCategory>(this.UrlCategoryCounts, topSite.Category);
                int? rank = topSite.Rank;
                // A top site without a rank adds to the category count only.
                if (rank != null)
                {
                    StoreBase.CountOccurrences<int>(this.RankCounts, rank.Value);
                }

                return;
            }

            var typedUrl = artifact as ITypedUrl;
            if (typedUrl != null)
            {
                StoreBase.CountOccurrences<UrlCategory>(this.UrlCategoryCounts, typedUrl.Category);
                StoreBase.CountOccurrences<SearchEngineType>(this.SearchEngineCounts, typedUrl.SearchEngineType);
                return;
            }

            // The last check, reached only by artifacts that matched none of the earlier
            // interfaces.
            var url = artifact as IUrl;
            if (url != null)
            {
                StoreBase.CountOccurrences<UrlCategory>(this.UrlCategoryCounts, url.Category);
                StoreBase.CountOccurrences<SearchEngineType>(this.SearchEngineCounts, url.SearchEngineType);
            }
        }

        internal void CollectRows(int groupId, int ownerId, int count)
        {
            // Adds the batch total, with its group and owner, for Persist to write.
            this.Owner.artifactCounts.Add(new Tuple<int, int, BrowserArtifactType, int>(groupId, ownerId, this.ArtifactType, count));

            // Each dictionary entry becomes one row. Enum keys are stored as invariant integer
            // strings, so a category whose value is 2 becomes "2".
            EnumerableExtensions.AddRange(this.Owner.metadataRecords, this.UrlCategoryCounts.Select(pair => this.CreateRow(groupId, ownerId, "UrlCategory", TextUtil.ToInvariantString((int)pair.Key), pair.Value)));
            EnumerableExtensions.AddRange(this.Owner.metadataRecords, this.SearchEngineCounts.Select(pair => this.CreateRow(groupId, ownerId, "SearchEngineType", TextUtil.ToInvariantString((int)pair.Key), pair.Value)));
            EnumerableExtensions.AddRange(this.Owner.metadataRecords, this.UrlSchemeCounts.Select(pair => this.CreateRow(groupId, ownerId, "MimeType", pair.Key, pair.Value)));
            EnumerableExtensions.AddRange(this.Owner.metadataRecords, this.BrowserCounts.Select(pair => this.CreateRow(groupId, ownerId, "BrowserType", TextUtil.ToInvariantString((int)pair.Key), pair.Value)));
            EnumerableExtensions.AddRange(this.Owner.metadataRecords, this.MimeTypeCounts.Select(pair => this.CreateRow(groupId, ownerId, "UrlScheme", pair.Key, pair.Value)));
            EnumerableExtensions.AddRange(this.Owner.metadataRecords, this.RankCounts.Select(pair => this.CreateRow(groupId, ownerId, "Rank", TextUtil.ToInvariantString(pair.Key), pair.Value)));
        }

        private MetadataRecord CreateRow(int groupId, int ownerId, string key, string value, int count)
        {
            // Each row is tagged with the batch's artifact type id and carries the occurrence
            // count from its dictionary entry.
            var row = new MetadataRecord(groupId, ownerId, key, value) { ArtifactTypeId = (int)this.ArtifactType };
            row.SetCount(count);
            return row;
        }
    }
}

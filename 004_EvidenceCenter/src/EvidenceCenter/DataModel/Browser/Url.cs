/*
 * Builds a browser URL record through a chain of constructors that all end in the last one. That
 * constructor stores the link, visit times and page data, ties the record to its profile and
 * registers it with that profile. The useUtc flag decides whether the visit times go into the UTC
 * or the local properties. The shorter constructors fill in defaults, then set extra fields such
 * as access count, expiry, sync time and user name after the chain has run. GetVisitTimeSlices and
 * ModelSliceCriterion supply sort keys and a filter that selects rows of the Url artifact type.
 */
using System;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Browsers;

namespace EvidenceCenter.DataModel.Browser
{
    /// <summary>
    /// This data model contains Browser Url information.
    /// </summary>
    public sealed class Url : UrlBase<Url>
    {

        public static SortKey[] GetVisitTimeSlices(SortKey sortKey)
        {
            // Builds sort keys from the given key for both last-visit-time names, plain and local,
            // passing null as the third argument.
            return SortKey.FromNames(sortKey, new[]
            {
                "LastVisitTime",
                "LastVisitTimeLocal"
            }, null);
        }

        public override KeyAbstractionType KeyAbstractionType { get { return KeyAbstractionType.Url; } }

        public override BrowserArtifactType ArtifactType { get { return BrowserArtifactType.Url; } }

        /// <summary>
        /// Marked NonSerialized, so serialized copies of a Url carry no cached text.
        /// </summary>
        [NonSerialized]
        internal string CachedText;

        public override string ModelSliceCriterion
        {
            get
            {
                // Compares the artifact type id column with the Url type, so the slice keeps only
                // Url rows among the browser artifacts.
                return AppServices.GetPrimaryFilter().SqlExpression.Equal(ArtifactTypeIdColumn, BrowserArtifactType.Url, null);
            }
        }


        /// <summary>
        /// Used only by ORM
        /// </summary>
        [Obsolete("Used only by ORM")]
        public Url()
        {
        }

        /// <summary>
        /// Chains to the ten-argument constructor, which passes empty page content and no search
        /// term, then sets the access count.
        /// </summary>
        public Url(bool useUtc, BrowserProfile idProfile, string link, DateTime? firstVisitTime, DateTime? lastVisitTime,
                   string urlFile, string directory, string httpHeader, string servername, string pageName, int accessCount)
            : this(useUtc, idProfile, link, firstVisitTime, lastVisitTime, urlFile, directory, httpHeader, servername, pageName)
        {
            AccessCount = accessCount;
        }

        /// <summary>
        /// Always stores times as UTC; expiry, sync time, access count and user name are set after
        /// the profile has already added this record.
        /// </summary>
        public Url(BrowserProfile idProfile, string link, DateTime? firstVisitTime, DateTime? lastVisitTime, DateTime? expireTime, DateTime? syncDate,
                   string urlFile, string directory, string httpHeader, string servername, string pageName, string userName, int accessCount)
            : this(true, idProfile, link, firstVisitTime, lastVisitTime, urlFile, directory, httpHeader, servername, pageName)
        {
            ExpireTime = expireTime;
            SyncTime = syncDate;
            AccessCount = accessCount;
            UserName = userName;
        }

        public Url(bool useUtc, BrowserProfile idProfile, string link, DateTime? firstVisitTime, DateTime? lastVisitTime,
                   string urlFile, string directory, string httpHeader, string servername, string pageName)
            : this(useUtc, idProfile, link, firstVisitTime, lastVisitTime, urlFile, directory, httpHeader, servername, pageName,
                   string.Empty, null)
        {
        }

        /// <summary>
        /// Only one visit time is known; it fills the last-visit slot, the first visit time stays
        /// null and both are stored as UTC.
        /// </summary>
        public Url(BrowserProfile idProfile, string link, DateTime? visitTime, string pageName, int accessCount, string pageContent = null)
            : this(true, idProfile, link, null, visitTime, null, null, null, null, pageName, pageContent)
        {
            AccessCount = accessCount;
        }

        public Url(bool useUtc, BrowserProfile profile, string link, DateTime? firstVisitTime, DateTime? lastVisitTime,
                   string urlFile, string directory, string httpHeader, string hostName, string pageName, string pageContent, string searchTerm = null)
        {
            Link = link;
            // Only the chosen pair is filled; the other pair of time properties is left unset.
            if (useUtc)
            {
                FirstVisitTimeUtc = ToStoredTime(firstVisitTime);
                LastVisitTimeUtc  = ToStoredTime(lastVisitTime);
            }
            else
            {
                FirstVisitTimeLocal = ToStoredTime(firstVisitTime);
                LastVisitTimeLocal  = ToStoredTime(lastVisitTime);
            }
            UrlFile = urlFile;
            Directory = directory;
            HttpHeaders = httpHeader;
            HostName = hostName;
            PageName = pageName;
            PageContent = pageContent;
            SearchTerm = searchTerm;
            Profile = profile;
            // The profile must not be null, because its disk id and browser type are read here.
            SetProfileId(profile.GetDiskId());
            BrowserType = profile.BrowserType;
            // Registration runs last here, but callers higher in the chain still set further
            // fields afterwards.
            profile.Add(this);
        }

        private static DateTime? ToStoredTime(DateTime? time)
        {
            // Every stored visit time passes through this helper, including null values from the
            // shorter constructors.
            return DateParser.ClampToSqlDateTime(time);
        }
    }
}

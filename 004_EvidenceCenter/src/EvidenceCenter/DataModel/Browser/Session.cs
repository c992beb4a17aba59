/*
 * Records a single page visit of a browser profile, adding a Referrer column to what UrlBase
 * already stores and loads. Storing and loading each extend the base by exactly that one column.
 * Rows belonging to this model are picked out by the artifact-type slice criterion.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace EvidenceCenter.DataModel.Browser
{
    /// <summary>
    /// Represents browser sessions, that is, single page visits.
    /// </summary>
    public sealed class Session : DataModel.Browsers.UrlBase<Session>, ISession
    {
        [NonSerialized]
        internal string transientNote;

        #region Evidence report columns

        /// <summary>
        /// Referrer
        /// </summary>
        public string Referrer { get; private set; }
        /// <summary>
        /// ArtifactType
        /// </summary>
        public override BrowserArtifactType ArtifactType => BrowserArtifactType.Session;

        #endregion Evidence report columns

        #region DB constants
        public override KeyAbstractionType KeyAbstractionType => global::KeyAbstractionType.Session;

        /// <summary>
        /// Limits this model's slice to rows whose artifact-type column equals Session, with the
        /// condition built through the primary filter's SQL expression.
        /// </summary>
        public override string ModelSliceCriterion => AppServices.GetPrimaryFilter().SqlExpression.Equal(ArtifactTypeIdColumn,
                BrowserArtifactType.Session, null);

        /// <summary>
        /// Referrer is appended last in both the field list and the value list, which keeps names
        /// and values aligned by position.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) => base.GetSpecificFieldsToStore(dbEngine).Append("Referrer");
        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) => base.GetSpecificValuesToStore(dbEngine).Append(Referrer);
        #endregion DB constants
        
        #region Constructors
        /// <summary>
        /// Used only by ORM
        /// </summary>
        [Obsolete("Used only by ORM")]
        public Session() : base() { }
        public Session(BrowserProfile profile, string link, string pageName, string referrer, DateTime lastVisitTimeUtc)
        {
            Referrer = referrer;
            Link = link;
            PageName = pageName;
            LastVisitTimeUtc = lastVisitTimeUtc;
            Profile = profile;
            // Unlike FormValue, the profile id is set explicitly here, alongside the disk id taken
            // from the same profile; profile.Add comes last so the session is complete when it is
            // registered.
            this.SetProfileId(profile.Id);
            this.SetDiskId(((DiskBackedEntity<Profile>)profile).GetDiskId());
            BrowserType = profile.BrowserType;
            profile.Add(this);
        }
        #endregion Constructors

        protected override Session InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            Referrer = reader.GetString("Referrer");
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }
        /// <summary>
        /// Sorts by the LastVisitTime column, narrowed by the given limitation.
        /// </summary>
        public static SortKey[] GetLastVisitFilters(SortKey limitation)
            => SortKey.FromNames(limitation, new[] { "LastVisitTime" }, null);
    }
}

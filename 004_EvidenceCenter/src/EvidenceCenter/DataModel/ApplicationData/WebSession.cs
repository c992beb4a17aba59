/*
 * WebSession models one stored web session: its operating system, browser type, login and
 * last-activity times, and a place id. It is saved and loaded through ArtifactModelBase. The store
 * methods append this type's column names and values to the base lists, and the reader method
 * fills the properties before handing back to the base. Geolocation is reached in two ways: Place
 * loads one record by PlaceId and caches it, while GeolocationData runs a fresh query for every
 * record keyed to this session's Id. The IOrderedItem members forward to the inherited profile and
 * disk id helpers.
 */
namespace EvidenceCenter.DataModel.ApplicationData
{
    using EvidenceCenter.Base;
    using EvidenceCenter.Base.Geolocation;
    using EvidenceCenter.Database;
    using EvidenceCenter.DataModel.Geolocation;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public sealed class WebSession : ArtifactModelBase<WebSession>, IWebSession, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IDatabaseItem
    {
        public const string OsColumn = "Os";
        public const string BrowserTypeColumn = "BrowserType";
        public const string LoginTimeColumn = "LoginTime";
        public const string LastActivityTimeColumn = "LastActivityTime";
        public const string PlaceIdColumn = "PlaceId";

        private string os;

        public string Os
        {
            get { return this.os; }
            set { this.os = value; }
        }

        private string browserType;

        public string BrowserType
        {
            get { return this.browserType; }
            set { this.browserType = value; }
        }

        private DateTime loginTime;

        public DateTime LoginTime
        {
            get { return this.loginTime; }
            set { this.loginTime = value; }
        }

        private DateTime lastActivityTime;

        public DateTime LastActivityTime
        {
            get { return this.lastActivityTime; }
            set { this.lastActivityTime = value; }
        }

        private int placeId;

        public int PlaceId
        {
            get { return this.placeId; }
            set { this.placeId = value; }
        }

        /// <summary>
        /// Marked NonSerialized, so serialization skips this field.
        /// </summary>
        [NonSerialized]
        internal string cachedKey;

        private GeolocationData geolocationData;

        /// <summary>
        /// This value lives only in memory: it is absent from the stored columns, so it is lost
        /// when the session is reloaded from the database.
        /// </summary>
        public GeolocationData NotStoredGeolocationData // not stored in DB
        {
            get { return this.geolocationData; }
            set { this.geolocationData = value; }
        }

        /// <summary>
        /// Each get runs a new lookup by this session's Id and session key type and returns a new
        /// list, so edits to that list are not stored back.
        /// </summary>
        public IList<IGeolocationData> GeolocationData
        {
            get { return EvidenceCenter.DataModel.Geolocation.GeolocationData.FindByForeignIdAndType(this.Id, global::KeyAbstractionType.WebSession).ToList(); }
        }

        private IGeolocationData webSessionGeolocationData;

        /// <summary>
        /// The first get builds the record from PlaceId and caches it, and a later change to
        /// PlaceId does not refresh it. The setter replaces the cached record but leaves PlaceId
        /// unchanged, so a store still writes the old PlaceId.
        /// </summary>
        public IGeolocationData Place
        {
            get { return this.webSessionGeolocationData ?? (this.webSessionGeolocationData = DatabaseInstanceHelper.CreateInstance<EvidenceCenter.DataModel.Geolocation.GeolocationData>(this.PlaceId, null)); }
            set { this.webSessionGeolocationData = value; }
        }

        #region ArtifactModelBase

        public override string TableName
        {
            get { return "WebSession"; }
        }

        public override DbGroup DbGroup
        {
            get { return DbGroup.Main; }
        }

        public override KeyAbstractionType KeyAbstractionType
        {
            get { return global::KeyAbstractionType.WebSession; }
        }

        /// <summary>
        /// Names are paired with values by position, so this order must match
        /// GetSpecificValuesToStore. For example, the fifth added name, PlaceId, pairs with the
        /// fifth added value, PlaceId.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            return base.GetSpecificFieldsToStore(dbEngine)
                .Concat(new[] { OsColumn, BrowserTypeColumn, LoginTimeColumn, LastActivityTimeColumn, PlaceIdColumn });
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            return base.GetSpecificValuesToStore(dbEngine)
                .Concat(new object[] { Os, BrowserType, LoginTime, LastActivityTime, PlaceId });
        }

        /// <summary>
        /// The session columns are read into the properties first, and the base call then supplies
        /// the returned instance.
        /// </summary>
        protected override WebSession InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            Os = DataReaderExtensions2.GetString(reader, OsColumn);
            BrowserType = DataReaderExtensions2.GetString(reader, BrowserTypeColumn);
            PlaceId = DataReaderExtensions2.GetInt(reader, PlaceIdColumn);
            LoginTime = DataReaderExtensions2.GetDateTime(reader, LoginTimeColumn);
            LastActivityTime = DataReaderExtensions2.GetDateTime(reader, LastActivityTimeColumn);

            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        public static SortKey[] FindRecentSessions(SortKey sortKey)
        {
            // The login time column comes before the last activity time column in the list passed
            // with the given key.
            return SortKey.FromNames(sortKey, new[] { LoginTimeColumn, LastActivityTimeColumn }, null);
        }
        #endregion

        /// <summary>
        /// These explicit implementations route interface calls to the inherited helpers, so both
        /// paths use the same stored profile and disk ids.
        /// </summary>
        int IOrderedItem.GetProfileId()
        {
            return this.GetProfileId();
        }

        void IOrderedItem.SetProfileId(int value)
        {
            this.SetProfileId(value);
        }

        int IOrderedItem.GetDiskId()
        {
            return this.GetDiskId();
        }

        void IOrderedItem.SetDiskId(int value)
        {
            this.SetDiskId(value);
        }
    }
}

/*
 * Holds one typed-URL record from a browser profile, with the link, what the user typed, its
 * category, search term and engine, browser type and URL scheme. The profile constructor binds the
 * record to a profile, copies the profile's disk id and browser type, and registers the record
 * with that profile. Saving adds this type's column names and values to the base class lists in
 * matching order. Reading fills the same columns back from a data reader and then lets the base
 * class finish.
 */
namespace EvidenceCenter.DataModel.Browser
{
    using EvidenceCenter.Base;
    using EvidenceCenter.Database;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using EvidenceCenter.DataModel.Interfaces;
    using System;

    public sealed class TypedUrl : ArtifactModelBase<TypedUrl>, ITypedUrl, IBrowserArtifact, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, FavoriteRecord
    {
        private UrlCategory _urlCategory;
        private SearchEngineType _searchEngineType;
        private string _searchTerm;
        private string _url;
        private string _typed;
        private BrowserType _browserType;
        /// <summary>
        /// Backing field for UrlScheme; null until the getter first derives it from Link or a
        /// stored value is read.
        /// </summary>
        private string _urlScheme;

        /// <summary>
        /// URL category
        /// </summary>
        public UrlCategory Category
        {
            get => _urlCategory;
            set => _urlCategory = value;
        }

        /// <summary>
        /// Type of search engine: Yahoo, Google, Yandex, etc.
        /// </summary>
        public SearchEngineType SearchEngineType
        {
            get => _searchEngineType;
            set => _searchEngineType = value;
        }


        /// <summary>
        /// Search term used by user to produce this URL. 
        /// </summary>
        public string SearchTerm
        {
            get => _searchTerm;
            set => _searchTerm = value;
        }
        
        /// <summary>
         /// URL in plain text format (extracted from compress format in IE)
        /// </summary>
        public string Link
        {
            get => _url;
            set => _url = value;
        }
        /// <summary>
        /// URL typed by user
        /// </summary>
        public string Typed
        {
            get => _typed;
            set => _typed = value;
        }

        /// <summary>
        /// Browser type
        /// </summary>
        public BrowserType BrowserType
        {
            get => _browserType;
            set => _browserType = value;
        }

        /// <summary>
        /// Protocol for this URL: http, https, ftp, etc.
        /// </summary>
        public string UrlScheme
        {
            // The scheme is derived once from Link and cached. Changing Link later does not
            // refresh it. Because saving reads this getter, an unset scheme is computed at save
            // time.
            get => _urlScheme ?? (_urlScheme = UrlNormalizer.GetScheme(Link));
            private set => _urlScheme = value;
        }

        /// <summary>
        /// Returns BrowserArtifactType
        /// </summary>
        public BrowserArtifactType ArtifactType => BrowserArtifactType.TypedUrl;

		/// <summary>
		/// Marked NonSerialized, so serialization skips it. It is not in the stored field list
		/// either, so the database never receives it.
		/// </summary>
		[System.NonSerialized]
		internal string TransientText;

        #region Routine

        /// <summary>
        /// Used only by ORM
        /// </summary>
        [System.Obsolete("Used only by ORM")]
        public TypedUrl()
        {
        }

        /// <summary>
        /// Creates a new instance of model. Sets profile context
        /// </summary>
        /// <param name="profile">Profile context. Dependency artifacts will be referenced to this profile context</param>
        /// <param name="url">URL in plain text format (extracted from compress format in IE)</param>
        public TypedUrl(BrowserProfile profile, string url)
        {
            Profile = profile;
			// The cast to DiskBackedEntity<Profile> throws InvalidCastException if the profile is
			// not of that type, before Link or BrowserType are set.
			this.SetDiskId(((DiskBackedEntity<Profile>)profile).GetDiskId());
            Link = url;

            BrowserType = profile.BrowserType;

            // The record is handed to the profile only after its link, disk id and browser type
            // are set.
            profile.Add(this);
        }

        #endregion

        #region Database properties

        /// <summary>
        /// The table name is the enum name of ArtifactType, so every record of this class goes to
        /// the same table.
        /// </summary>
        public override string TableName => ArtifactType.ToString();

        public override DbGroup DbGroup => DbGroup.Main;
        
        #endregion

        #region Orm routine

        public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.TypedUrl;
        
        #endregion

        #region Saving

        /// <summary>
        /// The names here pair by position with the values in GetSpecificValuesToStore, so both
        /// lists must change together. Category is stored under the column "UrlCategory", and
        /// ArtifactType is stored under "ArtifactTypeId".
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) => base.GetSpecificFieldsToStore(dbEngine)
            .Concat(new[]
            {
                nameof(Link),
                nameof(Typed),
                "UrlCategory",
                nameof(SearchTerm),
                nameof(SearchEngineType),
                "ArtifactTypeId",
                nameof(BrowserType), 
                nameof(UrlScheme)
            });

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) => base.GetSpecificValuesToStore(dbEngine)
            .Concat(new object[]
            {
                Link,
                Typed,
                Category,
                SearchTerm,
                SearchEngineType,
                ArtifactType,
                BrowserType, 
                UrlScheme
            });

        #endregion

        #region Reading

        /// <summary>
        /// Profile comes from additionalArg through an "as" cast, so it is null when the caller
        /// passes anything other than an IBrowserProfile. The base initializer runs last, after
        /// these columns are read.
        /// </summary>
        protected override TypedUrl InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            Profile = additionalArg as IBrowserProfile;
            Link = DataReaderExtensions2.GetString(reader, nameof(Link));
            Typed = DataReaderExtensions2.GetString(reader, nameof(Typed));
            Category = (UrlCategory) DataReaderExtensions2.GetInt(reader, "UrlCategory");
            SearchTerm = DataReaderExtensions2.GetString(reader, nameof(SearchTerm));
            SearchEngineType = (SearchEngineType) DataReaderExtensions2.GetInt(reader, nameof(SearchEngineType));
            // A NULL BrowserType column becomes 0 through GetValueOrDefault and is then cast to
            // BrowserType.
            BrowserType = (BrowserType)DataReaderExtensions2.GetNullableInt(reader, nameof(BrowserType)).GetValueOrDefault();
            // If the stored scheme is null, the UrlScheme getter derives it again from Link on
            // next access.
            UrlScheme = DataReaderExtensions2.GetString(reader, nameof(UrlScheme));
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        /// <summary>
        /// Explicit members are not reachable through the class type, so this.GetProfileId() binds
        /// to another member, not back to this method.
        /// </summary>
        int IOrderedItem.GetProfileId()
        {
            return this.GetProfileId();
        }

		void IOrderedItem.SetProfileId(int id)
		{
			this.SetProfileId(id);
		}

		int IOrderedItem.GetDiskId()
		{
			return this.GetDiskId();
		}

		/// <summary>
		/// The parameter named version is passed on as the disk id.
		/// </summary>
		void IOrderedItem.SetDiskId(int version)
		{
			this.SetDiskId(version);
		}
		#endregion
	}

#pragma warning disable 1591
}

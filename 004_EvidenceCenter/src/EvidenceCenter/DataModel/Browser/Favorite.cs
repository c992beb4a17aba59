/*
 * Represents a browser bookmark that belongs to a browser profile and is stored in the table named
 * after the class. A new instance registers itself with its profile and takes that profile's disk
 * id and browser type. Saving pairs the column names from GetSpecificFieldsToStore with the values
 * from GetSpecificValuesToStore by position. InitializeSpecificByReader reads the same columns
 * back. Equality and hashing look only at Link and Name.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvidenceCenter.DataModel.Browser
{
	public sealed class Favorite : ArtifactModelBase<Favorite>, IFavorite, IBrowserArtifact, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, FavoriteRecord
	{
		private const string CreateTimeColumn = "CreateTime";
		private const string LastAccessedTimeColumn = "LastAccessedTime";

		/// <summary>
		/// Marked NonSerialized, so this cached text is left out of serialization.
		/// </summary>
		[NonSerialized]
		internal string cachedText;

		public string Link
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}
		public DateTime? CreateTime
		{
			get;
			set;
		}
		public DateTime? LastAccessedTime
		{
			get;
			set;
		}
		public UrlCategory Category
		{
			get;
			set;
		}

		public BrowserType BrowserType
		{
			get;
			set;
		}
		public int AccessCount
		{
			get;
			set;
		}

		public BrowserArtifactType ArtifactType => BrowserArtifactType.Favorite;

		public override string TableName => nameof(Favorite);

		private string _urlScheme;

		/// <summary>
		/// URL-схема (http, https, ftp, torrent...)
		/// </summary>
		public string UrlScheme
		{
			// The scheme is computed from Link on the first read and then kept, so a later change
			// to Link does not update it.
			get => _urlScheme ?? (_urlScheme = UrlNormalizer.GetScheme(Link));
			private set => _urlScheme = value;
		}

		/// <summary>
		/// Соотнесение с группой базы данных
		/// </summary>
		public override DbGroup DbGroup => DbGroup.Main;

		/// <summary>
		/// Идентификация модели
		/// </summary>
		public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.Favorite;

		public static SortKey[] GetSortKeys(SortKey baseKey)
		{
			// Builds sort keys for the two time columns, placed after baseKey.
			return SortKey.FromNames(baseKey, new string[] { CreateTimeColumn, LastAccessedTimeColumn }, (SortKey)null);
		}

		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			// The column order here must match the value order below: Category is stored under
			// "UrlCategory" and ArtifactType under "ArtifactTypeId".
			return base.GetSpecificFieldsToStore(dbEngine).Concat(new string[] { nameof(Link), nameof(Name), nameof(CreateTime), nameof(LastAccessedTime), "UrlCategory", "ArtifactTypeId", nameof(BrowserType), nameof(UrlScheme), nameof(AccessCount) });
		}

		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			return base.GetSpecificValuesToStore(dbEngine).Concat(new object[] { Link, Name, CreateTime, LastAccessedTime, Category, ArtifactType, BrowserType, UrlScheme, AccessCount });
		}

		[Obsolete("Used only by ORM")]
		public Favorite()
		{
		}

		public Favorite(BrowserProfile profile)
		{
			// The favorite is added to the profile before its other fields are set.
			profile.Add(this);
			Profile = profile;
			this.SetDiskId(((DiskBackedEntity<Profile>)profile).GetDiskId());
			this.BrowserType = profile.BrowserType;
		}

		/// <summary>
		/// Chains to the profile constructor, so registration, disk id and browser type are set
		/// before the link and times.
		/// </summary>
		public Favorite(BrowserProfile profile, string link, string name, DateTime? createTime = null, DateTime? lastAccessedTime = null) : this(profile)
		{
			this.Link = link;
			this.Name = name;
			this.CreateTime = createTime;
			this.LastAccessedTime = lastAccessedTime;
		}

		protected override Favorite InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			Profile = additionalArg as IBrowserProfile;
			Link = reader.GetString("Link");
			Name = reader.GetString(nameof(Name));
			CreateTime = reader.GetNullableDateTime(nameof(CreateTime));
			LastAccessedTime = reader.GetNullableDateTime(nameof(LastAccessedTime));
			Category = (UrlCategory)reader.GetInt("UrlCategory");
			// If the BrowserType column is null, the value falls back to 0.
			BrowserType = (BrowserType)(reader.GetNullableInt("BrowserType") ?? default(int));
			// Restoring the stored scheme means the getter does not recompute it from Link.
			UrlScheme = reader.GetString(nameof(UrlScheme));
			AccessCount = reader.GetInt(nameof(AccessCount));

			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		public override bool Equals(object other)
		{
			// Times, category and profile are ignored, so favorites from different profiles with
			// the same link and name count as equal.
			if (other is Favorite otherFavorite && this.Link == otherFavorite.Link && this.Name == otherFavorite.Name)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// A null Link or Name hashes as an empty string, which keeps equal objects on equal
			// hashes.
			return (this.Link ?? string.Empty).GetHashCode() ^ (this.Name ?? string.Empty).GetHashCode();
		}

		/// <summary>
		/// These explicit IOrderedItem members forward to the same-named members available on the
		/// instance.
		/// </summary>
		int IOrderedItem.GetProfileId() => this.GetProfileId();
		void IOrderedItem.SetProfileId(int value) => this.SetProfileId(value);
		int IOrderedItem.GetDiskId() => this.GetDiskId();
		void IOrderedItem.SetDiskId(int value) => this.SetDiskId(value);
	}
}

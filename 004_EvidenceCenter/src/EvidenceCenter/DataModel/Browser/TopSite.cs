/*
 * Holds one browser top-site entry, a URL and title tied to a browser profile, and stores it as a
 * row of the TopSites table in the main database group. The profile constructors attach the entry
 * to its profile. They copy the profile's disk id and browser type, so the entry starts out
 * matching its profile. The ORM uses the parameterless constructor and then fills every field
 * through InitializeSpecificByReader. Equality and hashing depend on Url alone, so two entries
 * with the same URL count as one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Browser
{
  public sealed class TopSite : ArtifactModelBase<TopSite>, ITopSite, IBrowserArtifact, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, FavoriteRecord
  {
    public const string ColumnLastModifiedTimeUtc = "LastModifiedTimeUtc";
    public const string ColumnRedirects = "Redirects";
    private bool isBuiltIn;
    private string url;
    private string title;
    private UrlCategory category;
    private BrowserType browserType;
    private int? rank;
    private DateTime lastModified;
    private string redirects;
    private string urlScheme;
    [NonSerialized]
    internal string linkCache;

    public bool IsBuiltIn
    {
      get
      {
        return this.isBuiltIn;
      }
      set
      {
        this.isBuiltIn = value;
      }
    }

    public string Url
    {
      get
      {
        return this.url;
      }
      set
      {
        this.url = value;
      }
    }

    public string Title
    {
      get
      {
        return this.title;
      }
      set
      {
        this.title = value;
      }
    }

    public UrlCategory Category
    {
      get
      {
        return this.category;
      }
      set
      {
        this.category = value;
      }
    }

    public BrowserType BrowserType
    {
      get
      {
        return this.browserType;
      }
      set
      {
        this.browserType = value;
      }
    }

    public int? Rank
    {
      get
      {
        return this.rank;
      }
      set
      {
        this.rank = value;
      }
    }

    public DateTime LastModified
    {
      get
      {
        return this.lastModified;
      }
      set
      {
        this.lastModified = value;
      }
    }

    public string Redirects
    {
      get
      {
        return this.redirects;
      }
      set
      {
        this.redirects = value;
      }
    }

    public string Link
    {
      get
      {
        return this.Url;
      }
    }

    public BrowserArtifactType ArtifactType
    {
      get
      {
        return BrowserArtifactType.TopSites;
      }
    }

    /// <summary>
    /// The scheme is derived from Link, which is Url, on the first read and then cached; a later
    /// change to Url does not refresh it.
    /// </summary>
    public string UrlScheme
    {
      get
      {
        string scheme;
        if ((scheme = this.urlScheme) == null)
          this.urlScheme = scheme = UrlNormalizer.GetScheme(this.Link);
        return scheme;
      }
      private set
      {
        this.urlScheme = value;
      }
    }

    public override string TableName
    {
      get
      {
        return "TopSites";
      }
    }

    public override DbGroup DbGroup
    {
      get
      {
        return DbGroup.Main;
      }
    }

    public override KeyAbstractionType KeyAbstractionType
    {
      get
      {
        return KeyAbstractionType.WebVisit;
      }
    }

    /// <summary>
    /// Column names pair by position with the values in GetSpecificValuesToStore, so the two lists
    /// must keep the same order and length; for example "ArtifactTypeId" pairs with ArtifactType,
    /// which is always TopSites.
    /// </summary>
    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
      return base.GetSpecificFieldsToStore(dbEngine).Concat(new string[10]
      {
        "IsBuiltIn",
        "Url",
        "Title",
        "UrlCategory",
        "ArtifactTypeId",
        "BrowserType",
        "UrlScheme",
        "Rank",
        "LastModifiedTimeUtc",
        "Redirects"
      });
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
      return base.GetSpecificValuesToStore(dbEngine).Concat(new object[10]
      {
        this.IsBuiltIn,
        this.Url,
        this.Title,
        this.Category,
        this.ArtifactType,
        this.BrowserType,
        this.UrlScheme,
        this.Rank,
        this.LastModified,
        this.Redirects
      });
    }

    [Obsolete("Used only by ORM")]
    public TopSite()
    {
    }

    /// <summary>
    /// The profile must not be null because it is used right away; the entry adds itself to the
    /// profile before it takes the profile's disk id and browser type.
    /// </summary>
    public TopSite(BrowserProfile profile)
    {
      profile.Add(this);
      this.Profile = profile;
      this.SetDiskId(((DiskBackedEntity<Profile>) profile).GetDiskId());
      this.BrowserType = profile.BrowserType;
    }

    public TopSite(BrowserProfile profile, bool isBuiltIn, string url, string title)
      : this(profile)
    {
      this.IsBuiltIn = isBuiltIn;
      this.Url = url;
      this.Title = title;
    }

    protected override TopSite InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
      // The `as` cast leaves Profile null when the caller passes anything other than an
      // IBrowserProfile.
      this.Profile = additionalArg as IBrowserProfile;
      this.IsBuiltIn = DataReaderExtensions2.GetBool(reader, "IsBuiltIn");
      this.Url = DataReaderExtensions2.GetString(reader, "Url");
      this.Title = DataReaderExtensions2.GetString(reader, "Title");
      this.Category = (UrlCategory) DataReaderExtensions2.GetInt(reader, "UrlCategory");
      // A NULL BrowserType column becomes the enum value 0 through GetValueOrDefault.
      int? nullable = DataReaderExtensions2.GetNullableInt(reader, "BrowserType");
      this.BrowserType = (BrowserType) nullable.GetValueOrDefault();
      // The stored scheme is loaded into the cache, so the getter uses it and does not parse Url
      // again.
      this.UrlScheme = DataReaderExtensions2.GetString(reader, "UrlScheme");
      this.Rank = DataReaderExtensions2.GetNullableInt(reader, "Rank");
      this.LastModified = DataReaderExtensions2.GetDateTimeUtc(reader, "LastModifiedTimeUtc");
      this.Redirects = DataReaderExtensions2.GetString(reader, "Redirects");
      // The base class fills its own fields after this type's columns have been read.
      return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
    }

    public override bool Equals(object other)
    {
      if (other is TopSite topSite)
      {
        string url = this.Url;
        string otherUrl = topSite.Url;
        return url == otherUrl;
      }
      return false;
    }

    public override int GetHashCode()
    {
      // A null Url hashes like an empty string; that keeps the hash consistent with Equals, since
      // equal Urls always give equal hashes.
      return (this.Url ?? string.Empty).GetHashCode();
    }

    /// <summary>
    /// Each explicit IOrderedItem member forwards to the inherited profile-id or disk-id accessor
    /// of the same name.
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

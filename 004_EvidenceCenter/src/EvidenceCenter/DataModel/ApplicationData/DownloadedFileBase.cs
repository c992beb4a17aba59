/*
 * Holds a browser-download record and maps it to and from the "DownloadedFile" table in the main
 * database group. A record is built in one of two ways: the protected constructor takes the
 * profile and copies its disk id, or the parameterless ORM constructor is followed by
 * InitializeSpecificByReader, which fills the properties from a data reader. For storage,
 * GetSpecificFieldsToStore and GetSpecificValuesToStore each extend the base lists, and derived
 * types extend them again, so the two sequences are matched by position. The URL scheme is derived
 * from Link on first read, unless a stored value was loaded.
 */
namespace EvidenceCenter.DataModel.ApplicationData
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Linq;
  using EvidenceCenter.Base;
  using EvidenceCenter.Database;


  [Serializable]
  public abstract partial class DownloadedFileBase<T> : ArtifactModelBase<T>, IDownloadedFile
    where T : DownloadedFileBase<T>, new()
  {
    protected const string BrowserTypeFieldName = "BrowserType";
    private string mLink;
    private string mDownloadedFileName;
    private string mTarget;

    private DateTime mStartTimeUtc;
    private DateTime mEndTimeUtc;

    private int mSize;
    private string mRefererUrl;
    private UrlCategory mCategory;

    /// <summary>
    /// Cached scheme; null means not yet derived, so the next UrlScheme read computes it from Link.
    /// </summary>
    private string mPreciseUrlScheme;

    /// <summary>
    /// Excluded from binary serialization, so it is null after deserializing.
    /// </summary>
    [NonSerialized]
    internal string transientCache;


    #region Properties

    /// <summary>
    /// URL of downloaded file, for which this entry is.
    /// </summary>
    public string Link
    {
      get { return mLink; }
      set { mLink = value; }
    }


    /// <summary>
    /// Name of the downloaded file.
    /// </summary>
    public string Name
    {
      get { return mDownloadedFileName; }
      set { mDownloadedFileName = value; }
    }


    /// <summary>
    /// Direct full path to downloaded file on file system.
    /// </summary>
    public string Target
    {
      get { return mTarget; }
      set { mTarget = value; }
    }


    /// <summary>
    /// Date/Time (UTC), when file downloading was started.
    /// </summary>
    public DateTime StartTimeUtc
    {
      get { return mStartTimeUtc; }
      set { mStartTimeUtc = value; }
    }


    /// <summary>
    /// Date/Time (UTC), when file downloading was finished.
    /// </summary>
    public DateTime EndTimeUtc
    {
      get { return mEndTimeUtc; }
      set { mEndTimeUtc = value; }
    }


    /// <summary>
    /// Size of downloaded file.
    /// </summary>
    public int Size
    {
      get { return mSize; }
      set { mSize = value; }
    }


    /// <summary>
    /// URL of referer file - parent reference of the download.
    /// </summary>
    public string RefererUrl
    {
      get { return mRefererUrl; }
      set { mRefererUrl = value; }
    }
     

    /// <summary>
    /// Category of URL. That info may be missing if not available.
    /// </summary>
    public UrlCategory Category
    {
      get { return mCategory; }
      set { mCategory = value; }
    }


    /// <summary>
    /// Scheme of URI object, based on Link property
    /// </summary>
    public string UrlScheme
    {
      // The scheme is derived only while the field is null, so later changes to Link do not
      // refresh a scheme that is already cached; if GetScheme returns null, nothing sticks and the
      // next read computes it again.
      get { return mPreciseUrlScheme ?? (mPreciseUrlScheme = UrlNormalizer.GetScheme(Link)); }
      private set { mPreciseUrlScheme = value; }
    }


    public sealed override string TableName
    {
      get { return "DownloadedFile"; }
    }


    public sealed override DbGroup DbGroup
    {
      get { return DbGroup.Main; }
    }


    public sealed override KeyAbstractionType KeyAbstractionType
    {
      get { return KeyAbstractionType.BrowserDownloadedFileKeyAbstraction; }
    }

    #endregion


    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
      // Names are appended after the base fields in the same order as the values in
      // GetSpecificValuesToStore. The two lists are paired by position, so adding, removing or
      // reordering an entry here needs the same change there.
      return base.GetSpecificFieldsToStore(dbEngine).Concat(new string[]
        {
          Fields.Link,
          Fields.Name,
          Fields.Target,
          Fields.StartTimeUtc,
          Fields.EndTimeUtc,
          Fields.Size,
          Fields.RefererUrl,
          Fields.UrlCategory,
          Fields.ArtifactTypeId,
          Fields.UrlScheme,
        });
    }


    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
      // ArtifactTypeId is always written as BrowserArtifactType.Download rather than taken from a
      // property. UrlScheme is read through its getter, so saving a record derives and caches the
      // scheme if it was still null.
      return base.GetSpecificValuesToStore(dbEngine).Concat(new object[]
        {
          Link,
          Name,
          Target,
          StartTimeUtc,
          EndTimeUtc,
          Size,
          RefererUrl,
          Category,
          BrowserArtifactType.Download,
          UrlScheme,
        });
    }


    /// <remarks>
    /// Used only by ORM
    /// </remarks>
    [Obsolete("Used only by ORM")]
    protected DownloadedFileBase()
    {
    }


    /// <summary>
    /// The profile must not be null, since its DiskId is read right away. Category and UrlScheme
    /// are not set here, so Category keeps its default until assigned and the scheme is derived
    /// later from link.
    /// </summary>
    protected DownloadedFileBase(IProfile profile, string link, string name, string target, DateTime startTimeUtc, DateTime endTimeUtc, int size, string refererUrl)
    {
      Profile = profile;
      this.SetDiskId(profile.DiskId);
      Link = link;
      Name = name;
      Target = target;
      StartTimeUtc = startTimeUtc;
      EndTimeUtc = endTimeUtc;
      Size = size;
      RefererUrl = refererUrl;
    }


    protected override T InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
      // additionalArg carries the owning profile; anything that is not an IProfile leaves Profile
      // null.
      Profile = additionalArg as IProfile;
      Link = DataReaderExtensions2.GetString(reader, Fields.Link);
      Name = DataReaderExtensions2.GetString(reader, Fields.Name);
      Target = DataReaderExtensions2.GetString(reader, Fields.Target);
      StartTimeUtc = DataReaderExtensions2.GetDateTime(reader, Fields.StartTimeUtc);
      EndTimeUtc = DataReaderExtensions2.GetDateTime(reader, Fields.EndTimeUtc);
      Size = DataReaderExtensions2.GetInt(reader, Fields.Size);
      RefererUrl = DataReaderExtensions2.GetString(reader, Fields.RefererUrl);
      Category = (UrlCategory)DataReaderExtensions2.GetInt(reader, Fields.UrlCategory);
      // Loading the stored scheme fills the cache directly, so UrlScheme does not recompute it
      // from Link; if the reader yields null, the scheme is derived on first read.
      UrlScheme = DataReaderExtensions2.GetString(reader, Fields.UrlScheme);
      // Specific properties are set first, then the base initializer runs and its result is
      // returned.
      return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
    }
  }
}

/*
 * Browser-specific download record that adds the browser type to the stored columns and to the
 * data read back. Its public constructor copies the browser type from the profile and then
 * registers the new record with that profile, while ORM loading goes through
 * InitializeSpecificByReader.
 */
namespace EvidenceCenter.DataModel.Browser
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Linq;
  using EvidenceCenter.Base;
  using EvidenceCenter.Database;
  using DataModel.ApplicationData;


  [Serializable]
  public sealed class BrowserDownloadedFile : DownloadedFileBase<BrowserDownloadedFile>, IBrowserDownloadedFile
  {
    /// <summary>
    /// Set only from the profile in the constructor or from the reader when loading.
    /// </summary>
    private BrowserType mBrowserType;
    [NonSerialized]
    internal string transientNote;


    #region Properties

    public BrowserType BrowserType
    {
      get { return mBrowserType; }
      private set { mBrowserType = value; }
    }


    public BrowserArtifactType ArtifactType
    {
      get { return BrowserArtifactType.Download; }
    }


    /// <summary>
    /// Returns the name of the browser type field as the slice criterion.
    /// </summary>
    public override string ModelSliceCriterion
    {
      get { return Fields.BrowserType; }
    }

    #endregion


    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
      // BrowserType is appended last in both the field and value lists, which keeps them paired by
      // position with the base entries.
      return base.GetSpecificFieldsToStore(dbEngine).Append(Fields.BrowserType);
    }


    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
      return base.GetSpecificValuesToStore(dbEngine).Append(BrowserType);
    }


    /// <remarks>
    /// Used only by ORM
    /// </remarks>
    [Obsolete("Used only by ORM")]
    public BrowserDownloadedFile()
    {
    }


    public BrowserDownloadedFile(BrowserProfile profile, string link, string name, string target, DateTime startTimeUtc, DateTime endTimeUtc, int size, string refererUrl = null)
      : base(profile, link, name, target, startTimeUtc, endTimeUtc, size, refererUrl)
    {
      BrowserType = profile.BrowserType;
      // Registration happens last, after the base constructor and BrowserType have filled in the
      // record, so the profile receives a complete object.
      profile.Add(this);
    }


    protected override BrowserDownloadedFile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
      // A null browser type in the row falls back to BrowserType.Any instead of failing; the base
      // initializer then fills the common fields.
      BrowserType = (EvidenceCenter.Base.BrowserType?)DataReaderExtensions2.GetNullableInt(reader, Fields.BrowserType) ?? EvidenceCenter.Base.BrowserType.Any;
      return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
    }
  }
}

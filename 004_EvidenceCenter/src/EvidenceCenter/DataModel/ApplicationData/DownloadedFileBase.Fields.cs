namespace EvidenceCenter.DataModel.ApplicationData
{
  public abstract partial class DownloadedFileBase<T>
  {
    /// <summary>
    /// Column names of the downloaded-file table, shared by every derived record.
    /// </summary>
    protected static class Fields
    {
      public const string Link = "Link";
      public const string Name = "Name";
      public const string Target = "Target";
      public const string StartTimeUtc = "StartTimeUtc";
      public const string EndTimeUtc = "EndTimeUtc";
      public const string Size = "Size";
      public const string RefererUrl = "RefererUrl";
      public const string UrlCategory = "UrlCategory";
      public const string ArtifactTypeId = "ArtifactTypeId";
      public const string UrlScheme = "UrlScheme";
      public const string BrowserType = "BrowserType";
    }
  }
}

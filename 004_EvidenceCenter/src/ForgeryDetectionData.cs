/*
 * Copies a file record's values into an entity row that is persisted and read back. The
 * constructor fills the properties from an IFileRecord. The base EntityBase stores them through
 * the paired field-name and value lists. InitializeSpecificByReader restores them from a data
 * reader using the same column names. Keywords are held as one separator-joined string so they fit
 * in a single column, and Picture resolves the parent record lazily from ParentId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using EvidenceCenter.DataModel.Images ;
using EvidenceCenter.Database ;
using EvidenceCenter.DataModel.Interfaces ;

public class ForgeryDetectionData : EntityBase<ForgeryDetectionData>, IMediaMetadata {
   /// <summary>
   /// Runs before any instance exists, so the keyword getter and setter always use the platform
   /// newline as separator.
   /// </summary>
   static ForgeryDetectionData() {
      KeywordSeparator = Environment.NewLine;
   }

   [Obsolete("Used only by ORM")]
   public ForgeryDetectionData() { }

   public ForgeryDetectionData(IKeyAbstraction parent, IFileRecord source) {
      ParentId = parent.Id;
      // Title stays an empty string, not null, when Author is null or empty.
      Title = string.Empty;
      if (!string.IsNullOrEmpty(source.Author)) {
         Title = source.Author;
      }

      Codec = source.Copyright;
      Format = source.Company;
      Artist = source.Comments;
      // When Keywords is null the setter is skipped and keywordsText stays null; the getter
      // returns an empty array in that case too.
      if (source.Keywords != null)
         Keywords = source.Keywords;

      Duration = source.Duration;
      HasVideo = source.IsEncrypted;
      HasAudio = source.IsHidden;
      IsEncrypted = source.IsReadOnly;
      IsCorrupt = source.IsSystem;
   }

   public override string TableName { get { return "ForgeryDetectionData"; } }

   public override DbGroup DbGroup { get { return DbGroup.Main; } }

   private static readonly string KeywordSeparator;

   private int parentId = 0;
   public int ParentId { get { return parentId; } private set { parentId = value; } }

   private double duration = 0;
   public double Duration { get { return duration; } private set { duration = value; } }

   private string codec = null;
   public string Codec { get { return codec; } private set { codec = value; } }

   private string format = null;
   public string Format { get { return format; } private set { format = value; } }

   string artist = null;
   public string Artist { get { return artist; } private set { artist = value; } }

   private string title = null;
   public string Title { get { return title; } private set { title = value; } }

   private bool hasVideo = false;
   public bool HasVideo { get { return hasVideo; } private set { hasVideo = value; } }

   private bool hasAudio = false;
   public bool HasAudio { get { return hasAudio; } private set { hasAudio = value; } }

   private bool isEncrypted = false;
   public bool IsEncrypted { get { return isEncrypted; } private set { isEncrypted = value; } }

   private bool isCorrupt = false;
   public bool IsCorrupt { get { return isCorrupt; } private set { isCorrupt = value; } }

   EvidenceCenter.DataModel.Images.View.IPicture picture = null;
   public EvidenceCenter.DataModel.Images.View.IPicture Picture {
      get {
         // Built on first access from ParentId unless InitializeSpecificByReader already supplied
         // it through additionalArg; the result is cached afterwards.
         if (picture == null) {
            picture = (EvidenceCenter.DataModel.Images.View.IPicture)(object)DatabaseInstanceHelper.CreateInstance<EvidenceCenter.DataModel.Interfaces.DbFile>(ParentId, null);
         }
         return picture;
      }
   }

   string keywordsText = null;
   public string[] Keywords {
      get {
         // Splitting drops empty entries, so keywords ["a", "", "b"] are joined as a, newline,
         // newline, b and read back as ["a", "b"].
         if (!string.IsNullOrEmpty(keywordsText))
            return keywordsText.Split(new string[] { KeywordSeparator }, StringSplitOptions.RemoveEmptyEntries);
         return new string[] { };
      }
      private set {
         // Reset first so that a null or empty array clears any earlier text instead of keeping
         // it.
         keywordsText = string.Empty;
         if (value == null) {
            return;
         }
         if (!value.Any()) {
            return;
         }

         keywordsText = string.Join(KeywordSeparator, value);
      }
   }

   protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) {
      // Column order must match GetSpecificValuesToStore position by position: PossibleSourceName
      // holds Title, InterventionProb holds Duration, SoftwareTags holds the raw keyword text, and
      // the last four columns hold HasVideo, HasAudio, IsEncrypted and IsCorrupt.
      return new string[] { "ParentId", "PossibleSourceName", "InterventionProb", "SoftwareTags", "Answer", "Details", "Summary", "IsResolutionMatch", "IsMetadataMatch", "IsCompressionMatch", "IsThumbnailMatch" };
   }

   protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) {
      // The raw keywordsText is stored rather than the Keywords array, so a null left by the
      // constructor reaches the store as null.
      return new object[] { ParentId, Title, Duration, keywordsText, Codec, Format, Artist, HasVideo, HasAudio, IsEncrypted, IsCorrupt };
   }

   protected override ForgeryDetectionData InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg) {
      // Takes the picture from the caller; a null argument leaves Picture to be loaded lazily from
      // ParentId.
      picture = (EvidenceCenter.DataModel.Images.View.IPicture)additionalArg;
      ParentId = DataReaderExtensions2.GetInt(reader, "ParentId");
      Title = DataReaderExtensions2.GetString(reader, "PossibleSourceName");
      Duration = DataReaderExtensions2.GetDouble(reader, "InterventionProb");
      // Read as the raw joined text, so the Keywords getter splits it on demand without
      // re-joining.
      keywordsText = DataReaderExtensions2.GetString(reader, "SoftwareTags");
      Codec = DataReaderExtensions2.GetString(reader, "Answer");
      Format = DataReaderExtensions2.GetString(reader, "Details");
      Artist = DataReaderExtensions2.GetString(reader, "Summary");
      HasVideo = DataReaderExtensions2.GetBool(reader, "IsResolutionMatch");
      HasAudio = DataReaderExtensions2.GetBool(reader, "IsMetadataMatch");
      IsEncrypted = DataReaderExtensions2.GetBool(reader, "IsCompressionMatch");
      IsCorrupt = DataReaderExtensions2.GetBool(reader, "IsThumbnailMatch");
      return this;
   }
}

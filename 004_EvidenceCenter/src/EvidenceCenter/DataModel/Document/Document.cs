/*
 * Represents a document record stored as a DbFile row with extra text columns. It loads text flags
 * and the recognized-text location from a data reader, and resolves the full text lazily: from
 * memory, the repository, a truncated-text lookup or the preview. When saved, it appends its own
 * column names and values after the base ones. Embedded files are found by querying rows whose
 * ParentId equals this Id, and are reported as related objects.
 */
using EvidenceCenter.DataModel.Document.View;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Interfaces;
using System.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace EvidenceCenter.DataModel.Document
{
    public sealed class Document : DbFile, IDocument
    {
        public const string AllTextColumn = "AllText";
        public const string HasEmbeddedFilesColumn = "HasEmbeddedFiles";
        private const string IsTextLongColumn = "IsTextLong";
        private const string RecognizedTextIdColumn = "RecognizedTextId";
        private const string RecognizedTextDataSizeColumn = "RecognizedTextDataSize";

        /// <summary>
        /// Starts at -2 until set or loaded; TextToStore passes it to CaseDatabase.IsSpecialOffset
        /// to decide whether the cached text is written.
        /// </summary>
        private long recognizedTextId = -2;
        private bool isTextLong = false;
        private int recognizedTextDataSize;
        private bool hasEmbeddedFiles;
        /// <summary>
        /// Cached text, set through AllText or filled by GetText; TextToStore reads this field
        /// directly without any lookup.
        /// </summary>
        private string allText;

        public long RecognizedTextId
        {
            get { return recognizedTextId; }
            set { recognizedTextId = value; }
        }
        public bool IsTextLong
        {
            get { return isTextLong; }
            set { isTextLong = value; }
        }
        public int RecognizedTextDataSize
        {
            get { return recognizedTextDataSize; }
            set { recognizedTextDataSize = value; }
        }
        public bool HasEmbeddedFiles
        {
            get { return hasEmbeddedFiles; }
            set { hasEmbeddedFiles = value; }
        }

        /// <summary>
        /// Runs the ParentId query on every access and returns a new read-only list each time.
        /// </summary>
        public ReadOnlyCollection<IDbFile> EmbeddedFiles
        {
            get { return ModelHelper.EnumerateByQuery<DbFile>(SqlExpression.Equal("ParentId", Id)).Cast<IDbFile>().ToList().AsReadOnly(); }
        }
        public IDocumentProfile DocumentProfile { get { return (IDocumentProfile)Profile; } }

        public Document() : base(ArtifactCategory.Option2) { }

        public Document(IProfile profile) : base(profile, ArtifactCategory.Option2) { }

        public Document(IProfile profile, FileInfo fileSystemObject)
            : base(ArtifactCategory.Option2, profile, fileSystemObject)
        { }


        /// <summary>
        /// Reads only this type's four columns from the current row and returns this same instance;
        /// AllText is not read here but resolved later by GetText.
        /// </summary>
        protected override DbFile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            IsTextLong = DataReaderExtensions2.GetBool(reader, "IsTextLong");
            RecognizedTextId = DataReaderExtensions2.GetLong(reader, "RecognizedTextId");
            RecognizedTextDataSize = DataReaderExtensions2.GetInt(reader, "RecognizedTextDataSize");
            HasEmbeddedFiles = DataReaderExtensions2.GetBool(reader, "HasEmbeddedFiles");
            return this;
        }

        public override IEnumerable<IKeyAbstraction> RelatedObjects
        {
            get
            {
                // Copies the base list, so the base collection is not altered; embedded files are
                // added whenever the HasEmbeddedFiles flag is set, even if the query finds none.
                var result = base.HasRelatedObjects ? new List<IKeyAbstraction>(base.RelatedObjects) : new List<IKeyAbstraction>();
                if (HasEmbeddedFiles)
                {
                    result.AddRange(EmbeddedFiles);
                }
                return result;
            }
        }

        #region overrided methods
        /// <summary>
        /// Setting only caches the text; getting goes through GetText, which may fetch it.
        /// </summary>
        public override string AllText
        {
            get { return GetText(); }
            set { allText = value; }
        }

        private string TextToStore
        {
            get
            {
                // Unless RecognizedTextId is a special offset, an empty string is stored in place
                // of the text; otherwise the cached field is stored as is, which is null if it was
                // never set or resolved.
                if (!CaseDatabase.IsSpecialOffset(RecognizedTextId)) return string.Empty;
                return allText;
            }
        }

        /// <summary>
        /// Cached text wins; then a positive RecognizedTextDataSize reads the repository by id and
        /// size, which is not cached; then IsTextLong uses the truncated-text lookup; else
        /// TextPreview. For example, with nothing cached, size 0 and IsTextLong false, the preview
        /// is returned and kept in allText.
        /// </summary>
        private string GetText()
        {
            // An empty cached string counts as missing and falls through to the lookups.
            if (!string.IsNullOrEmpty(allText))
            {
                return allText;
            }
            if (RecognizedTextDataSize > 0)
            {
                return AppServices.Repository.ReadText(RecognizedTextId, RecognizedTextDataSize);
            }
            if (IsTextLong)
            {
                return allText = StringTruncation.LookupItem<DbFile>(AppServices.GetPrimaryFilter(), Id, "AllText");
            }
            else
            {
                return allText = TextPreview;
            }
        }
        #endregion

        public override KeyAbstractionType KeyAbstractionType
        { get { return KeyAbstractionType.Document; } }

        public override bool HasRelatedObjects
        {
            get { return base.HasRelatedObjects || HasEmbeddedFiles; }
        }

        /// <summary>
        /// These names and the values in GetSpecificValuesToStore are listed in the same order,
        /// AllText first, so a change to one list needs the same change in the other.
        /// </summary>
        public static readonly string[] FieldsToStore = new string[] {
            "AllText",
            "IsTextLong",
            "RecognizedTextId",
            "RecognizedTextDataSize",
            "HasEmbeddedFiles"
        };

        protected override IEnumerable<string> GetSpecificFieldsToStore(EvidenceCenter.Database.DbEngine dbEngine)
        {
            return base.GetSpecificFieldsToStore(dbEngine).Concat(FieldsToStore);
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(EvidenceCenter.Database.DbEngine dbEngine)
        {
            // TextToStore, not AllText, supplies the first value, so saving never triggers the
            // repository, truncation or preview lookup.
            return base.GetSpecificValuesToStore(dbEngine).Concat(new object[] { TextToStore, IsTextLong, RecognizedTextId, RecognizedTextDataSize, HasEmbeddedFiles });
        }
    }
}

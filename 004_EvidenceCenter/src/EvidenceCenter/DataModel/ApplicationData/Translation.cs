using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.ApplicationData
{
    /// <summary>A phrase translated in a translator app: the input and output phrases and their languages.</summary>
    public sealed class Translation : ArtifactModelBase<Translation>, ITranslation, IOrderedItem
    {
        public const string PhraseInputColumn = "PhraseInput";
        public const string PhraseOutputColumn = "PhraseOutput";
        public const string LanguageFromColumn = "LanguageFrom";
        public const string LanguageToColumn = "LanguageTo";

        public string PhraseInput { get; set; }

        public string PhraseOutput { get; set; }

        public string LanguageFrom { get; set; }

        public string LanguageTo { get; set; }

        public override string TableName
        {
            get { return "Translation"; }
        }

        public override DbGroup DbGroup
        {
            get { return DbGroup.Main; }
        }

        public override KeyAbstractionType KeyAbstractionType
        {
            get { return KeyAbstractionType.Translation; }
        }

        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            // The order here must match the value order in GetSpecificValuesToStore.
            return base.GetSpecificFieldsToStore(dbEngine).Concat(new[] { PhraseInputColumn, PhraseOutputColumn, LanguageFromColumn, LanguageToColumn });
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            return base.GetSpecificValuesToStore(dbEngine).Concat(new object[] { PhraseInput, PhraseOutput, LanguageFrom, LanguageTo });
        }

        protected override Translation InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            PhraseInput = DataReaderExtensions2.GetString(reader, PhraseInputColumn);
            PhraseOutput = DataReaderExtensions2.GetString(reader, PhraseOutputColumn);
            LanguageFrom = DataReaderExtensions2.GetString(reader, LanguageFromColumn);
            LanguageTo = DataReaderExtensions2.GetString(reader, LanguageToColumn);

            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        [Obsolete("Used only by ORM")]
        public Translation()
        {
        }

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

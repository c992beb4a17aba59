/*
 * Holds the data of one carved record. Typed properties read and write either private fields or
 * numbered ExtraText slots. A text form is built from the first non-empty evidence column, and a
 * linked geolocation record is exposed as the only related object. For the database, the record
 * adds its own columns to the base class's lists of field names and values. Those two lists are
 * built in the same order so that each name matches the value at the same position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel;
using Fennetor.IO;
using EvidenceCenter;

namespace ForensicCarver.KeyAbstractions.Data {
    public sealed partial class DataAbstraction : ArtifactModelBase<DataAbstraction>, IDataAbstraction, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, ArtifactRecord, IAttachmentHolder {

      #region Constructors

        /// <summary>
        /// Leaves every field at its initializer.
        /// </summary>
        [Obsolete("Used only by ORM")]
        public DataAbstraction() {
        }

        #endregion

        #region IDataAbstraction implementation

        private bool isValid = true;
        private long caseRecordId = -2L;
        /// <summary>
        /// Each timestamp starts at DateParser.DefaultValue() rather than DateTime's own default.
        /// </summary>
        private DateTime createdTimeUtc = DateParser.DefaultValue();
        private DateTime updateTimeUtc = DateParser.DefaultValue();
        private DateTime editTimeUtc = DateParser.DefaultValue();
        private DateTime modifiedByMeTimeUtc = DateParser.DefaultValue();
        private DateTime lastViewedTimeUtc = DateParser.DefaultValue();
        public DateTime UpdateTimeUtc { get => updateTimeUtc; set => updateTimeUtc = value; }
        public DateTime EditTimeUtc { get => editTimeUtc; set => editTimeUtc = value; }
        /// <summary>
        /// These string properties have no storage of their own. Each maps to one ExtraText slot
        /// from 14 to 22, so two properties must never share a slot.
        /// </summary>
        public string ContentType { get => ExtraText14; set => ExtraText14 = value; }
        public string Author { get => ExtraText15; set => ExtraText15 = value; }
        public DateTime ModifiedByMeTimeUtc { get => modifiedByMeTimeUtc; set => modifiedByMeTimeUtc = value; }
        public string LastModifiedBy { get => ExtraText16; set => ExtraText16 = value; }
            // ReSharper disable once IdentifierTypo
        public DateTime LastViewedTimeUtc { get => lastViewedTimeUtc; set => lastViewedTimeUtc = value; }
        public string Md5Checksum { get => ExtraText17; set => ExtraText17 = value; }
        public string SuggestedFileName { get => ExtraText18; set => ExtraText18 = value; }

        public DataProfileType DataProfileType { get => dataProfileType; set => dataProfileType = value; }
            // ReSharper disable once UnusedMember.Global
        public string Json { get => ExtraText19; set => ExtraText19 = value; }
        public string ToGender { get => ExtraText20; set => ExtraText20 = value; } // "which gender was assigned to the one who received this message?"
        public string FromGender { get => ExtraText21; set => ExtraText21 = value; } // "which gender was assigned to the one who sent this message?"
        public string Category { get => ExtraText22; set => ExtraText22 = value; }
        /// <summary>
        /// Always returns null.
        /// </summary>
        public Fennetor.IO.FileSystemInfo FileInfo => null;
        public long Offset { get => offset; set => offset = value; }
        /// <summary>
        /// Length reads and writes endOffsetValue directly. It is not computed from Offset.
        /// </summary>
        public long Length { get => endOffsetValue; set => endOffsetValue = value; }
        public IList<int> NonEmptyColumns { get => nonEmptyColumns; set => nonEmptyColumns = value; }
        /// <summary>
        /// Zeroes are removed from the raw text by ByteArrayHelper.CutZeroes.
        /// </summary>
        public string TextRepresentation => ByteArrayHelper.CutZeroes(RawTextRepresentation);
        /// <summary>
        /// Accessors are tried in order, and the first result that is neither null nor empty wins.
        /// For example, if the first gives "" and the second "abc", the result is "abc". If every
        /// accessor is empty, First throws InvalidOperationException.
        /// </summary>
        public string RawTextRepresentation => EvidenceColumns.Accessors.Select(accessor => accessor(this)).First(text => !string.IsNullOrEmpty(text));
        /// <summary>
        /// Uses the same test as RelatedObjects, so a zero or negative id means no related objects.
        /// </summary>
        public bool HasRelatedObjects => GeolocationDataId > 0;                    // if there is related GeolocationDataId
        public IEnumerable<IKeyAbstraction> RelatedObjects {
            get {
                if (GeolocationDataId > 0) {
                    // Because of yield, the record is created only when the sequence is
                    // enumerated, and again on each enumeration.
                    yield return AppServices.FeatureCatalog.Create(KeyAbstractionType.GeolocationData, GeolocationDataId, -1);
                }
            }
        }

        #endregion

        #region Implementation of IProfileItemKeyAbstraction

        public IProfile Profile => null;

        /// <summary>
        /// Every instance reports the Carved status.
        /// </summary>
        public DeletedStatus IsDeleted => DeletedStatus.Carved;

        #endregion

        #region Overrides of Data

        /// <summary>
        /// Together with DbGroup below, this places rows in the CarvedData table of the carved
        /// database group.
        /// </summary>
        public override string TableName => "CarvedData";

        public override EvidenceCenter.Database.DbGroup DbGroup => EvidenceCenter.Database.DbGroup.Carved;

        public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.CarverData;
        /// <summary>
        /// The three names added here and the evidence column names must stay in the same order as
        /// the values in GetSpecificValuesToStore.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) =>
            base.GetSpecificFieldsToStore(dbEngine)
                .Concat(new[] {
                    "IsValid",
                    "DataProfileType",
                    "GeolocationDataId"
                }).Concat(EvidenceColumns.GetColumnNames(dbEngine));

        /// <summary>
        /// Appends values in the same order as the names, with the evidence row values last.
        /// </summary>
        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) =>
            base.GetSpecificValuesToStore(dbEngine)
                .Concat(new object[] {
                    IsValid,
                    DataProfileType,
                    GeolocationDataId
                }).Concat(EvidenceColumns.GetRowValues(this));

        #endregion
    }
}

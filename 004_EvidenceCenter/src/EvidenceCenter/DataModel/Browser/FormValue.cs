/*
 * Maps one browser form-field entry (its name, value, timestamps and use count) to a row of the
 * FormValue table in the main database group. Storing goes through the paired
 * GetSpecificFieldsToStore and GetSpecificValuesToStore overrides, which add this type's columns
 * after the base ones. Loading goes through InitializeSpecificByReader, which fills the same
 * columns from a data reader before handing off to the base. The profile constructor wires a new
 * instance into its BrowserProfile, while the parameterless constructor leaves that to the reader
 * path.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace EvidenceCenter.DataModel.Browser
{
    /// <summary>
    /// Represents browser form values.
    /// </summary>
    public sealed class FormValue : ArtifactModelBase<FormValue>, IFormValue
    {
        [NonSerialized]
        internal string transientValue;

        #region Evidence report columns

        /// <summary>
        /// FieldName
        /// </summary>
        public string FieldName { get; set; }
        /// <summary>
        /// FieldValue
        /// </summary>
        public string FieldValue { get; set; }
        /// <summary>
        /// CreationTimeUtc
        /// </summary>
        public DateTime? CreationTimeUtc { get; set; }
        /// <summary>
        /// LastAccessTimeUtc
        /// </summary>
        public DateTime? LastAccessTimeUtc { get; set; }
        /// <summary>
        /// AccessCount
        /// </summary>
        public int AccessCount { get; set; }
        /// <summary>
        /// ArtifactType
        /// </summary>
        public BrowserArtifactType ArtifactType => BrowserArtifactType.FormValue;
        /// <summary>
        /// BrowserType
        /// </summary>
        public BrowserType BrowserType { get; set; }

        #endregion Evidence report columns

        #region DB constants

        private const string FIELD_CREATION_TIME = "CreationTimeUtc";
        private const string FIELD_LAST_ACCESS_TIME = "LastAccessTimeUtc";

        public override string TableName => "FormValue";

        public override DbGroup DbGroup => DbGroup.Main;

        public override KeyAbstractionType KeyAbstractionType => global::KeyAbstractionType.FormValue;

        /// <summary>
        /// Column names here and the values in GetSpecificValuesToStore are matched by position, so
        /// both lists must keep the same order and length (seven each); the ArtifactTypeId column
        /// receives the ArtifactType value.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) => base.GetSpecificFieldsToStore(dbEngine).Concat(new[] { "FieldName", "FieldValue", "CreationTimeUtc", "LastAccessTimeUtc", "AccessCount", "ArtifactTypeId", "BrowserType" });
        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) => base.GetSpecificValuesToStore(dbEngine).Concat(new object[] { FieldName, FieldValue, CreationTimeUtc, LastAccessTimeUtc, AccessCount, ArtifactType, BrowserType });
        #endregion DB constants
        
        #region Constructors
        /// <summary>
        /// Currently used only by ORM
        /// </summary>
        [Obsolete("For ORM use only")]
        public FormValue() : base() { }
        /// <summary>
        /// Profile is set and the disk id copied from the profile before profile.Add, so the
        /// profile receives an instance already tied to it and to the same disk.
        /// </summary>
        public FormValue(BrowserProfile profile)
        {
            Profile = profile;
            this.SetDiskId(((DiskBackedEntity<Profile>)profile).GetDiskId());
            BrowserType = profile.BrowserType;
            profile.Add(this);
        }
        #endregion Constructors

        protected override FormValue InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            // additionalArg carries the owning profile; if it is not an IBrowserProfile, Profile
            // becomes null.
            Profile = additionalArg as IBrowserProfile;
            FieldName = reader.GetString("FieldName");
            FieldValue = reader.GetString("FieldValue");
            CreationTimeUtc = reader.GetNullableDateTime("CreationTimeUtc");
            LastAccessTimeUtc = reader.GetNullableDateTime("LastAccessTimeUtc");
            AccessCount = reader.GetInt("AccessCount");
            // A null BrowserType column falls back to the enum's default value instead of failing.
            BrowserType = (BrowserType?) reader.GetNullableInt("BrowserType") ?? default;
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        /// <summary>
        /// Builds sort keys for the two timestamp columns, narrowed by the given limitation.
        /// </summary>
        public static SortKey[] GetTimestampFilters(SortKey limitation)
            => SortKey.FromNames(limitation, new[] { "CreationTimeUtc", "LastAccessTimeUtc" }, null);
    }
}

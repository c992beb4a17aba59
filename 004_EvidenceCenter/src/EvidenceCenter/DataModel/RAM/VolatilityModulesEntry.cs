/*
 * Maps a memory module entry to rows of the VolatilityModule table in the Main database group.
 * Each entry holds a base, a name, an offset, a path and a size. For storage, the field names and
 * values are appended in the same order after those supplied by the base class. For reading, the
 * same columns are read by name before the base class reads its own. The IOrderedItem members only
 * forward the profile and disk ids to the matching GetProfileId, SetProfileId, GetDiskId and
 * SetDiskId calls on this instance.
 */
using EvidenceCenter.Base.RAM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.RAM
{
    public class VolatilityModulesEntry : ArtifactModelBase<VolatilityModulesEntry>, IVolatilityModulesEntry, IOrderedItem
    {
        #region Public members

        /// <summary>
        /// These names are used both for storing and for reading. The Offset property is stored in
        /// DataOffset, and Path is stored in ModulePath.
        /// </summary>
        public const string BaseColumn = "Base";
        public const string NameColumn = "Name";
        public const string DataOffsetColumn = "DataOffset";
        public const string ModulePathColumn = "ModulePath";
        public const string SizeColumn = "Size";

        public long Base
        {
            get { return _base; }
            set { _base = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public long Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public long Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public override string TableName { get { return "VolatilityModule"; } }
        public override DbGroup DbGroup { get { return DbGroup.Main; } }

        public override KeyAbstractionType KeyAbstractionType
        {
            get { return KeyAbstractionType.Ram_Module; }
        }

        #endregion Public members

        #region Protected members

        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            // The names are matched to the values by position. For example, the fifth name here,
            // Size, pairs with the fifth value, Size. A reorder in one list without the same
            // reorder in the other writes values to the wrong columns.
            return base.GetSpecificFieldsToStore(dbEngine).Concat(new[]
            {
                BaseColumn,
                NameColumn,
                DataOffsetColumn,
                ModulePathColumn,
                SizeColumn,
            });
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            // The order must stay the same as in GetSpecificFieldsToStore.
            return base.GetSpecificValuesToStore(dbEngine).Concat(new object[]
            {
                Base,
                Name,
                Offset,
                Path,
                Size,
            });
        }

        /// <summary>
        /// The module fields are filled in first. The method then returns whatever the base
        /// initialization returns.
        /// </summary>
        protected override VolatilityModulesEntry InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            Base = DataReaderExtensions2.GetLong(reader, BaseColumn);
            Name = DataReaderExtensions2.GetString(reader, NameColumn);
            Offset = DataReaderExtensions2.GetLong(reader, DataOffsetColumn);
            Path = DataReaderExtensions2.GetString(reader, ModulePathColumn);
            Size = DataReaderExtensions2.GetLong(reader, SizeColumn);

            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        #endregion Protected members

        #region Explicit interface members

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

        #endregion Explicit interface members

        #region Private members

        /// <summary>
        /// These are plain backing fields with no checks, so a null Name or Path is stored as
        /// given.
        /// </summary>
        private long _base;
        private string _name;
        private long _offset;
        private string _path;
        private long _size;

        #endregion Private members
    }
}

/*
 * Holds one loaded-module record taken from a memory image: base address, load time, module name,
 * owning process id and name, path and size. It maps that record to and from a database row
 * through the ArtifactModelBase overrides. The two store overrides each add seven entries after
 * the base class's own, and those entries pair up by position. The reader override fills the
 * properties from named columns and then hands off to the base.
 */
using EvidenceCenter.Base.RAM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using EvidenceCenter.Database;
using EvidenceCenter.DataModel;

namespace EvidenceCenter.DataModel.RAM
{
    public class VolatilityDllInfoEntry : ArtifactModelBase<VolatilityDllInfoEntry>, IVolatilityDllInfoEntry
    {
        /// <summary>
        /// These column names are repeated as string literals in GetSpecificFieldsToStore and
        /// InitializeSpecificByReader, so renaming a column means changing all three places.
        /// </summary>
        public const string BaseColumnName = "Base";
        
        public const string LoadTimeColumnName = "LoadTime";
        
        public const string NameColumnName = "Name";
        
        public const string PidColumnName = "PID";
        
        public const string DllPathColumnName = "DllPath";
        
        public const string ProcessColumnName = "Process";
        
        public const string SizeColumnName = "Size";

        [NonSerialized]
        internal string rawDllData;

        public long Base { get; set; }

        public DateTime? LoadTime { get; set; }

        public string Name { get; set; }

        public long Pid { get; set; }

        public string Path { get; set; }

        public string Process { get; set; }

        public long Size { get; set; }

        public override string TableName => "VolatilityDllInfo";

        public override DbGroup DbGroup => DbGroup.Main;

        public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.RAM_VolatilityDllInfoCase;

        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            // These seven names must stay in the same order as the seven values in
            // GetSpecificValuesToStore, because each value lands in the column at the same index.
            return Enumerable.Concat(base.GetSpecificFieldsToStore(dbEngine), new string[7] { "Base", "LoadTime", "Name", "PID", "DllPath", "Process", "Size" });
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            // Path is stored under the DllPath column and Pid under PID, and LoadTime may be null.
            return Enumerable.Concat(base.GetSpecificValuesToStore(dbEngine), new object[7] { Base, LoadTime, Name, Pid, Path, Process, Size });
        }

        protected override VolatilityDllInfoEntry InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            Base = reader.GetLong("Base");
            // A nullable reader is used so that a row with no load time gives null instead of a
            // fixed date.
            LoadTime = reader.GetNullableDateTime("LoadTime");
            Name = reader.GetString("Name");
            Pid = reader.GetLong("PID");
            Path = reader.GetString("DllPath");
            Process = reader.GetString("Process");
            Size = reader.GetLong("Size");
            // The type's own columns are read first, and the base call's result is what the caller
            // gets back.
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }
    }
}

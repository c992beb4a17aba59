/*
 * Holds a copy of one event log entry together with the rule name, product and category strings
 * supplied by the caller, and maps that record to and from a database table. An instance is filled
 * either by the four-argument constructor from an EventLogEntry or, after the parameterless
 * constructor, by InitializeSpecificByReader from a reader row. GetSpecificFieldsToStore and
 * GetSpecificValuesToStore return column names and values as two parallel sequences appended to
 * the base class's own, so they must agree position by position. The reader method reads the same
 * columns back and then hands off to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Data;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.SystemFiles
{
    /// <summary>
    /// Passes itself as the generic argument of ArtifactModelBase, so the base class's
    /// InitializeSpecificByReader returns a SigmaResult.
    /// </summary>
    public sealed class SigmaResult : ArtifactModelBase<SigmaResult>
    {
        /// <summary>
        /// These four constants name columns in both the store lists and the reader, so renaming
        /// one changes the write and the read together.
        /// </summary>
        public const string RuleNameColumn = "SigmaRuleName";
        public const string ProductColumn = "Product";
        public const string CategoryColumn = "Category";
        /// <summary>
        /// This column receives the source entry's Id, not its EventId; EventId is written under
        /// "SigmaEventId".
        /// </summary>
        public const string EventLogIdColumn = "EventLogId";

        #region Поля

        private string _RuleName;
        private string _Product;
        private string _Category;
        /// <summary>
        /// Backs EventLogId, the Id copied from the source entry, not an identifier of this result
        /// row.
        /// </summary>
        private int _id;
        private long? _eventId;

        /// <summary>
        /// Stored as integers and cast back to these enum types when a row is read.
        /// </summary>
        private ImportKind? _EventCluster;
        private FilterMode? _EventType;

        private int? _EventCategory;
        private uint? _EventQualifiers;
        private DateTime _WrittenTimeUtc;
        private string _ComputerName;
        private string _SourceName;
        private string _UserSid;
        private string _Strings;
        private string _Channel;
        private string _ProcessName;
        private string _Task;
        private string _TaskName;
        private string _TaskContent;
        private long? _LogonType;
        private string _LogonProcessName;
        private string _ServiceName;
        private string _ServiceFileName;
        private string _CommandLine;
        private string _Image;
        private string _ImagePath;
        private string _IpAddress;
        private string _IpPort;
        private string _ObjectName;
        private string _ObjectType;
        private string _SubjectUserName;
        private string _TargetUserName;
        private string _TargetName;
        private string _Application;
        private string _WorkstationName;

        /// <summary>
        /// Appears in neither store list, so it is never written to the table, and the
        /// NonSerialized attribute also leaves it out of field-based serialization.
        /// </summary>
        [NonSerialized]
        internal string excludedText;
        #endregion

        public string RuleName { get => _RuleName; set => _RuleName = value; }
        public string Product { get => _Product; set => _Product = value; }
        public string Category { get => _Category; set => _Category = value; }

        /// <summary>
        /// Non-nullable, so the reader fills it with GetInt, unlike EventId, which may be null.
        /// </summary>
        public int EventLogId { get => _id; set => _id = value; }
        public long? EventId { get => _eventId; set => _eventId = value; }

        public ImportKind? EventCluster { get => _EventCluster; set => _EventCluster = value; }
        public FilterMode? EventType { get => _EventType; set => _EventType = value; }
        public int? EventCategory { get => _EventCategory; set => _EventCategory = value; }
        public uint? EventQualifiers { get => _EventQualifiers; set => _EventQualifiers = value; }
        public DateTime WrittenTimeUtc { get => _WrittenTimeUtc; set => _WrittenTimeUtc = value; }
        public string ComputerName { get => _ComputerName; set => _ComputerName = value; }
        public string SourceName { get => _SourceName; set => _SourceName = value; }
        public string UserSid { get => _UserSid; set => _UserSid = value; }
        public string Strings { get => _Strings; set => _Strings = value; }
        public string Channel { get => _Channel; set => _Channel = value; }
        public string ProcessName { get => _ProcessName; set => _ProcessName = value; }
        public string Task { get => _Task; set => _Task = value; }
        public string TaskName { get => _TaskName; set => _TaskName = value; }
        public string TaskContent { get => _TaskContent; set => _TaskContent = value; }
        public long? LogonType { get => _LogonType; set => _LogonType = value; }
        public string LogonProcessName { get => _LogonProcessName; set => _LogonProcessName = value; }
        public string ServiceName { get => _ServiceName; set => _ServiceName = value; }
        public string ServiceFileName { get => _ServiceFileName; set => _ServiceFileName = value; }
        public string CommandLine { get => _CommandLine; set => _CommandLine = value; }
        public string Image { get => _Image; set => _Image = value; }
        public string ImagePath { get => _ImagePath; set => _ImagePath = value; }
        public string IpAddress { get => _IpAddress; set => _IpAddress = value; }
        public string IpPort { get => _IpPort; set => _IpPort = value; }
        public string ObjectName { get => _ObjectName; set => _ObjectName = value; }
        public string ObjectType { get => _ObjectType; set => _ObjectType = value; }
        public string SubjectUserName { get => _SubjectUserName; set => _SubjectUserName = value; }
        public string TargetUserName { get => _TargetUserName; set => _TargetUserName = value; }
        public string TargetName { get => _TargetName; set => _TargetName = value; }
        public string Application { get => _Application; set => _Application = value; }
        public string WorkstationName { get => _WorkstationName; set => _WorkstationName = value; }

        /// <summary>
        /// Fixed table name; the store lists and reader columns must exist in this table.
        /// </summary>
        public override string TableName
        {
            get { return "SigmaResult"; }
        }

        public override DbGroup DbGroup
        {
            get
            {
                return DbGroup.Main;
            }
        }

        /// <summary>
        /// Combines four flags with bitwise OR, so the record carries all four key kinds at once.
        /// </summary>
        public override KeyAbstractionType KeyAbstractionType
        {
            get
            {
                return KeyAbstractionType.ArtifactLock | KeyAbstractionType.ArtifactPath | KeyAbstractionType.ArtifactRecord | KeyAbstractionType.SystemFiles;
            }
        }

        /// <summary>
        /// Returns the base names first and then this type's names; each name pairs with the value
        /// at the same position in GetSpecificValuesToStore. For example, after the base names, the
        /// fifth name "SigmaEventId" pairs with the fifth value, EventId. Category comes before
        /// Product here, unlike the constant declarations, and the values list follows the same
        /// order.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            return base.GetSpecificFieldsToStore(dbEngine)
                .Concat(new string[] { RuleNameColumn, CategoryColumn, ProductColumn, EventLogIdColumn, "SigmaEventId", "EventCluster", "SigmaEventType", "EventCategory", "EventQualifiers", "WrittenTimeUtc", "ComputerName", "SourceName", "UserSid", "Strings", "Channel", "ProcessName", "Task", "TaskName", "TaskContent", "LogonType", "LogonProcessName", "ServiceName", "ServiceFileName", "CommandLine", "Image", "ImagePath", "IpAddress", "IpPort", "ObjectName", "ObjectType", "SubjectUserName", "TargetUserName", "TargetName", "Application", "WorkstationName" });
        }
        /// <summary>
        /// Any list change must be mirrored in the names list at the same index, or values land in
        /// the wrong columns. A nullable property without a value is boxed as null.
        /// </summary>
        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            return base.GetSpecificValuesToStore(dbEngine)
                .Concat(new object[] { RuleName, Category, Product, EventLogId, EventId, EventCluster, EventType, EventCategory, EventQualifiers, WrittenTimeUtc, ComputerName, SourceName, UserSid, Strings, Channel, ProcessName, Task, TaskName, TaskContent, LogonType, LogonProcessName, ServiceName, ServiceFileName, CommandLine, Image, ImagePath, IpAddress, IpPort, ObjectName, ObjectType, SubjectUserName, TargetUserName, TargetName, Application, WorkstationName });
        }

        #region Конструкторы
        /// <summary>
        /// Used when the record is built from a reader row; every property stays at its default
        /// until InitializeSpecificByReader runs.
        /// </summary>
        public SigmaResult()
        { }

        /// <summary>
        /// The parameters share the property names, so this. is needed to assign the properties
        /// instead of the parameters themselves.
        /// </summary>
        public SigmaResult(EventLogEntry elr, string RuleName, string Product, string Category)
        {
            this.RuleName = RuleName;
            this.Product = Product;
            this.Category = Category;

            // Casts the entry to both base types to read its profile and disk ids, so the result
            // is tied to the same profile and disk as the source entry; an entry that is not of
            // these types throws InvalidCastException here.
            this.SetProfileId(((ProfileRecord2<EventLogEntry>)elr).GetProfileId());
            this.SetDiskId(((DiskBackedEntity<EventLogEntry>)elr).GetDiskId());
            // ArtifactPath is copied as well, so the result points to the same artifact path as
            // the entry.
            ArtifactPath = elr.ArtifactPath;
            // The entry's Id goes to EventLogId and its EventId to EventId; the two are stored in
            // separate columns.
            EventLogId = elr.Id;
            EventId = elr.EventId;
            EventCluster = elr.EventCluster;
            EventType = elr.EventType;
            EventCategory = elr.EventCategory;
            EventQualifiers = elr.EventQualifiers;
            WrittenTimeUtc = elr.WrittenTimeUtc;
            ComputerName = elr.ComputerName;
            SourceName = elr.SourceName;
            UserSid = elr.UserSid;
            Strings = elr.Strings;
            Channel = elr.Channel;
            ProcessName = elr.ProcessName;
            Task = elr.Task;
            TaskName = elr.TaskName;
            TaskContent = elr.TaskContent;
            LogonType = elr.LogonType;
            LogonProcessName = elr.LogonProcessName;
            ServiceName = elr.ServiceName;
            ServiceFileName = elr.ServiceFileName;
            CommandLine = elr.CommandLine;
            Image = elr.Image;
            ImagePath = elr.ImagePath;
            IpAddress = elr.IpAddress;
            IpPort = elr.IpPort;
            ObjectName = elr.ObjectName;
            ObjectType = elr.ObjectType;
            SubjectUserName = elr.SubjectUserName;
            TargetUserName = elr.TargetUserName;
            TargetName = elr.TargetName;
            Application = elr.Application;
            WorkstationName = elr.WorkstationName;
        }
        #endregion

        /// <summary>
        /// Reads exactly the columns named in GetSpecificFieldsToStore, by name rather than by
        /// position, and only then calls the base, returning its result.
        /// </summary>
        protected override SigmaResult InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            RuleName = DataReaderExtensions2.GetString(reader, RuleNameColumn);
            Product = DataReaderExtensions2.GetString(reader, ProductColumn);
            Category = DataReaderExtensions2.GetString(reader, CategoryColumn);
            EventLogId = DataReaderExtensions2.GetInt(reader, EventLogIdColumn);
            EventId = DataReaderExtensions2.GetNullableLong(reader, "SigmaEventId");

            // Converting int? to the nullable enum keeps null as null; a stored number with no
            // named enum member is still accepted as that numeric value.
            EventCluster = (ImportKind?)DataReaderExtensions2.GetNullableInt(reader, "EventCluster");
            // Read as a nullable long, as with SigmaEventId, then cast to the nullable enum.
            EventType = (FilterMode?)DataReaderExtensions2.GetNullableLong(reader, "SigmaEventType");
            EventCategory = DataReaderExtensions2.GetNullableInt(reader, "EventCategory");
            // The explicit int? to uint? conversion is unchecked by default, so a negative stored
            // value wraps; for example, -1 reads back as 4294967295.
            EventQualifiers = (uint?)DataReaderExtensions2.GetNullableInt(reader, "EventQualifiers");
            // GetDateTime yields a non-nullable value, matching the non-nullable WrittenTimeUtc
            // property.
            WrittenTimeUtc = DataReaderExtensions2.GetDateTime(reader, "WrittenTimeUtc");
            ComputerName = DataReaderExtensions2.GetValue<string>(reader, "ComputerName");
            SourceName = DataReaderExtensions2.GetValue<string>(reader, "SourceName");
            UserSid = DataReaderExtensions2.GetValue<string>(reader, "UserSid");
            Strings = DataReaderExtensions2.GetValue<string>(reader, "Strings");
            Channel = DataReaderExtensions2.GetValue<string>(reader, "Channel");
            ProcessName = DataReaderExtensions2.GetString(reader, "ProcessName");
            Task = DataReaderExtensions2.GetString(reader, "Task");
            TaskName = DataReaderExtensions2.GetString(reader, "TaskName");
            TaskContent = DataReaderExtensions2.GetString(reader, "TaskContent");
            // Nullable long, so a row without a logon type keeps LogonType null rather than zero.
            LogonType = DataReaderExtensions2.GetNullableLong(reader, "LogonType");
            LogonProcessName = DataReaderExtensions2.GetString(reader, "LogonProcessName");
            ServiceName = DataReaderExtensions2.GetString(reader, "ServiceName");
            ServiceFileName = DataReaderExtensions2.GetString(reader, "ServiceFileName");
            CommandLine = DataReaderExtensions2.GetString(reader, "CommandLine");
            Image = DataReaderExtensions2.GetString(reader, "Image");
            ImagePath = DataReaderExtensions2.GetString(reader, "ImagePath");
            IpAddress = DataReaderExtensions2.GetString(reader, "IpAddress");
            IpPort = DataReaderExtensions2.GetString(reader, "IpPort");
            ObjectName = DataReaderExtensions2.GetString(reader, "ObjectName");
            ObjectType = DataReaderExtensions2.GetString(reader, "ObjectType");
            SubjectUserName = DataReaderExtensions2.GetString(reader, "SubjectUserName");
            TargetUserName = DataReaderExtensions2.GetString(reader, "TargetUserName");
            TargetName = DataReaderExtensions2.GetString(reader, "TargetName");
            Application = DataReaderExtensions2.GetString(reader, "Application");
            WorkstationName = DataReaderExtensions2.GetString(reader, "WorkstationName");
            // Base columns are read after this type's columns; the returned object is whatever the
            // base method gives back.
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }
    }
}

/*
 * Holds one Windows event-log record as a row of the "SystemEventLog" table, plus five indexed
 * string slots and two indexed int slots. Instances come either from the constructors, which
 * attach a Profile and a disk id, or from the ORM path, where the parameterless constructor is
 * followed by InitializeSpecificByReader mapping each column back onto a property. Saving pairs
 * GetSpecificFieldsToStore with GetSpecificValuesToStore by position, so both lists must change
 * together or values land in the wrong columns. The IOrderedItem members forward profile and disk
 * ids to the same-named methods reachable through this.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Analyzers.SystemEventLog;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.DataModel
{
    /// <summary>
    /// Represents an entry in a Windows Event-Log file.
    /// </summary>
    public class EventLogEntry : ArtifactModelBase<EventLogEntry>, IEventLogEntry, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction
    {
        #region Constants

        // Fields names
        public const string ColumnEventId = "EventId";
        /// <summary>
        /// Each constant is used both as the stored column name and as the key passed to the
        /// reader, so renaming one changes the schema that loading expects.
        /// </summary>
        public const string ColumnEventCluster = "EventCluster";
        public const string ColumnEventType = "EventType";
        public const string ColumnEventCategory = "EventCategory";
        public const string ColumnEventQualifiers = "EventQualifiers";
        public const string ColumnWrittenTimeUtc = "WrittenTimeUtc";
        public const string ColumnComputerName = "ComputerName";
        public const string ColumnSourceName = "SourceName";
        public const string ColumnUserSid = "UserSid";
        public const string ColumnStrings = "Strings";
        public const string ColumnChannel = "Channel";
        public const string ColumnSigmaRule = "SigmaRule";

        public const string ColumnProcessName = "ProcessName";
        public const string ColumnTask = "Task";
        public const string ColumnTaskName = "TaskName";
        public const string ColumnTaskContent = "TaskContent";
        public const string ColumnLogonType = "LogonType";
        public const string ColumnLogonProcessName = "LogonProcessName";
        public const string ColumnServiceName = "ServiceName";
        public const string ColumnServiceFileName = "ServiceFileName";
        public const string ColumnCommandLine = "CommandLine";
        public const string ColumnImage = "Image";
        public const string ColumnImagePath = "ImagePath";
        public const string ColumnIpAddress = "IpAddress";
        public const string ColumnIpPort = "IpPort";
        public const string ColumnObjectName = "ObjectName";
        public const string ColumnObjectType = "ObjectType";
        public const string ColumnSubjectUserName = "SubjectUserName";
        public const string ColumnTargetUserName = "TargetUserName";
        public const string ColumnTargetName = "TargetName";
        public const string ColumnApplication = "Application";
        public const string ColumnWorkstationName = "WorkstationName";

        /// <summary>
        /// These counts size the slot arrays and bound every loop over them, giving columns
        /// StringItem0 to StringItem4 and IntItem0 to IntItem1.
        /// </summary>
        private const int NumberOfStrings = 5;
        private const int NumberOfInts = 2;

        /// <summary>
        /// The {0} placeholder takes the slot index, so index 3 becomes "StringItem3".
        /// </summary>
        private const string StringItemPrefix = "StringItem{0}";
        private const string IntItemPrefix = "IntItem{0}";

        #endregion

        #region Member Variables

        /// <summary>
        /// Fixed-length arrays seen as IList, so slots cannot grow; int slots start at 0 and string
        /// slots at null until set or loaded.
        /// </summary>
        private readonly IList<int> m_ints = new int[NumberOfInts];
        private readonly IList<string> m_strings = new string[NumberOfStrings];

        /// <summary>
        /// Nullable types let a NULL column round-trip as "absent" instead of collapsing to zero or
        /// the first enum value.
        /// </summary>
        private long? m_eventId;
        private ImportKind? m_eventCluster;
        private FilterMode? m_eventType;
        private int? m_eventCategory;
        private uint? m_eventQualifiers;
        /// <summary>
        /// Not nullable, so an entry that is never assigned a time keeps DateTime.MinValue.
        /// </summary>
        private DateTime m_writtenTimeUtc;
        private string m_computerName;
        private string m_sourceName;
        private string m_userSid;
        /// <summary>
        /// Backs the Strings property and its single column, and is separate from the indexed
        /// m_strings slots.
        /// </summary>
        private string m_strings1;
        private string m_sigmaRule;
        
        private string m_processName;
        private string m_task;
        private string m_taskName;
        private string m_taskContent;
        private long? m_logonType;
        private string m_logonProcessName;
        private string m_serviceName;
        private string m_serviceFileName;
        private string m_commandLine;
        private string m_image;
        private string m_imagePath;
        private string m_ipAddress;
        private string m_ipPort;
        private string m_objectName;
        private string m_objectType;
        private string m_subjectUserName;
        private string m_targetUserName;
        private string m_targetName;
        private string m_application;
        private string m_workstationName;
        private string m_channel;

        /// <summary>
        /// Excluded from serialization by the attribute; internal so other code in the assembly can
        /// fill it.
        /// </summary>
        [NonSerialized]
        internal string cachedText;

        #endregion

        #region Properties

        public long? EventId
        {
            get { return m_eventId; }
            set { m_eventId = value; }
        }

        public ImportKind? EventCluster
        {
            get { return m_eventCluster; }
            set { m_eventCluster = value; }
        }

        public FilterMode? EventType
        {
            get { return m_eventType; }
            set { m_eventType = value; }
        }

        public int? EventCategory
        {
            get { return m_eventCategory; }
            set { m_eventCategory = value; }
        }

        public uint? EventQualifiers
        {
            get { return m_eventQualifiers; }
            set { m_eventQualifiers = value; }
        }

        public DateTime WrittenTimeUtc
        {
            get { return m_writtenTimeUtc; }
            set { m_writtenTimeUtc = value; }
        }

        public string ComputerName
        {
            get { return m_computerName; }
            set { m_computerName = value; }
        }

        public string SourceName
        {
            get { return m_sourceName; }
            set { m_sourceName = value; }
        }

        public string UserSid
        {
            get { return m_userSid; }
            set { m_userSid = value; }
        }

        public string Strings
        {
            get { return m_strings1; }
            set { m_strings1 = value; }
        }

        public string SigmaRule
        {
            get { return m_sigmaRule; }
            set { m_sigmaRule = value; }
        }

        public string ProcessName
        {
            get { return m_processName; }
            set { m_processName = value; }
        }

        public string Task
        {
            get { return m_task; }
            set { m_task = value; }
        }

        public string TaskName
        {
            get { return m_taskName; }
            set { m_taskName = value; }
        }

        public string TaskContent
        {
            get { return m_taskContent; }
            set { m_taskContent = value; }
        }

        public long? LogonType
        {
            get { return m_logonType; }
            set { m_logonType = value; }
        }

        public string LogonProcessName
        {
            get { return m_logonProcessName; }
            set { m_logonProcessName = value; }
        }

        public string ServiceName
        {
            get { return m_serviceName; }
            set { m_serviceName = value; }
        }

        public string ServiceFileName
        {
            get { return m_serviceFileName; }
            set { m_serviceFileName = value; }
        }

        public string CommandLine
        {
            get { return m_commandLine; }
            set { m_commandLine = value; }
        }

        public string Image
        {
            get { return m_image; }
            set { m_image = value; }
        }

        public string ImagePath
        {
            get { return m_imagePath; }
            set { m_imagePath = value; }
        }

        public string IpAddress
        {
            get { return m_ipAddress; }
            set { m_ipAddress = value; }
        }

        public string IpPort
        {
            get { return m_ipPort; }
            set { m_ipPort = value; }
        }

        public string ObjectName
        {
            get { return m_objectName; }
            set { m_objectName = value; }
        }

        public string ObjectType
        {
            get { return m_objectType; }
            set { m_objectType = value; }
        }

        public string SubjectUserName
        {
            get { return m_subjectUserName; }
            set { m_subjectUserName = value; }
        }

        public string TargetUserName
        {
            get { return m_targetUserName; }
            set { m_targetUserName = value; }
        }

        public string TargetName
        {
            get { return m_targetName; }
            set { m_targetName = value; }
        }

        public string Application
        {
            get { return m_application; }
            set { m_application = value; }
        }

        public string WorkstationName
        {
            get { return m_workstationName; }
            set { m_workstationName = value; }
        }

        public string Channel
        {
            get { return m_channel; }
            set { m_channel = value; }
        }

        /// <summary>
        /// Built on each read from four properties; a null part concatenates as empty, so "PC1",
        /// "Svc", null and "x" give "PC1 Svc :x".
        /// </summary>
        public string Text
        {
            get { return ComputerName + " " + SourceName + " " + UserSid + ":" + Strings; }
        }

        /// <summary>
        /// The base class uses this name to choose the table the row is read from and written to.
        /// </summary>
        public override string TableName
        {
            get { return "SystemEventLog"; }
        }

        /// <summary>
        /// Places the table in the Main database group.
        /// </summary>
        public override DbGroup DbGroup
        {
            get { return DbGroup.Main; }
        }

        /// <summary>
        /// Identifies entries of this type as SystemEventLog keys for the key-abstraction
        /// interfaces.
        /// </summary>
        public override KeyAbstractionType KeyAbstractionType
        {
            get { return KeyAbstractionType.SystemEventLog; }
        }

        #endregion

        /// <summary>
        /// Leaves Profile and disk id unset; the ORM is expected to fill the instance through
        /// InitializeSpecificByReader.
        /// </summary>
        [Obsolete("Used only by ORM")]
        public EventLogEntry() { }

        /// <summary>
        /// Ties the entry to the same profile and disk as the file it came from; eventLogFile is
        /// dereferenced, so it must not be null.
        /// </summary>
        public EventLogEntry(EventLogFile eventLogFile)
        {
            Profile = eventLogFile.Profile;
            this.SetDiskId(((DiskBackedEntity<DbFile>)eventLogFile).GetDiskId());
        }

        /// <summary>
        /// Lets a caller attach the entry to a profile and disk id directly, without a file object.
        /// </summary>
        public EventLogEntry(Profile profile, int id)
        {
            Profile = profile;
            this.SetDiskId(id);
        }

        /// <summary>
        /// Reserved for use by ORM. Initializes this instance with information from a ready DataReader.
        /// </summary>
        /// <param name="dbEngine">The default database engine.</param>
        /// <param name="reader">A ready IDataReader object.</param>
        /// <param name="additionalArg">Additional argument, for use by derived types to receive extra initialization information.</param>
        protected override EventLogEntry InitializeSpecificByReader(DbEngine dbEngine, System.Data.IDataReader reader, object additionalArg)
        {
            // Numeric columns are read at a fixed width and then cast: EventCluster as int to
            // ImportKind, EventType as long to FilterMode, and EventQualifiers as int to uint,
            // where in an unchecked context a stored -1 becomes 4294967295.
            EventId = DataReaderExtensions2.GetNullableLong(reader, ColumnEventId);
            EventCluster = (ImportKind?)DataReaderExtensions2.GetNullableInt(reader, ColumnEventCluster);
            EventType = (FilterMode?)DataReaderExtensions2.GetNullableLong(reader, ColumnEventType);
            EventCategory = DataReaderExtensions2.GetNullableInt(reader, ColumnEventCategory);
            EventQualifiers = (uint?)DataReaderExtensions2.GetNullableInt(reader, ColumnEventQualifiers);
            // Read with a non-nullable getter, matching the non-nullable property.
            WrittenTimeUtc = DataReaderExtensions2.GetDateTime(reader, ColumnWrittenTimeUtc);
            ComputerName = DataReaderExtensions2.GetString(reader, ColumnComputerName);
            SourceName = DataReaderExtensions2.GetString(reader, ColumnSourceName);
            UserSid = DataReaderExtensions2.GetString(reader, ColumnUserSid);
            Strings = DataReaderExtensions2.GetString(reader, ColumnStrings);
            SigmaRule = DataReaderExtensions2.GetString(reader, ColumnSigmaRule);
            Channel = DataReaderExtensions2.GetString(reader, ColumnChannel);
            // Builds keys with the same format string as StringItemKey, so indices 0 to 4 find the
            // columns written by the store methods.
            for (var i = 0; i < NumberOfStrings; i++)
                m_strings[i] = DataReaderExtensions2.GetString(reader, String.Format(StringItemPrefix, i));
            // Read with a non-nullable getter, matching the plain int slots.
            for (var i = 0; i < NumberOfInts; i++)
                m_ints[i] = DataReaderExtensions2.GetInt(reader, String.Format(IntItemPrefix, i));
            ProcessName = DataReaderExtensions2.GetString(reader, ColumnProcessName);
            Task = DataReaderExtensions2.GetString(reader, ColumnTask);
            TaskName = DataReaderExtensions2.GetString(reader, ColumnTaskName);
            TaskContent = DataReaderExtensions2.GetString(reader, ColumnTaskContent);
            // LogonType is the only field in this second group read as a nullable number; the rest
            // are strings.
            LogonType = DataReaderExtensions2.GetNullableLong(reader, ColumnLogonType);
            LogonProcessName = DataReaderExtensions2.GetString(reader, ColumnLogonProcessName);
            ServiceName = DataReaderExtensions2.GetString(reader, ColumnServiceName);
            ServiceFileName = DataReaderExtensions2.GetString(reader, ColumnServiceFileName);
            CommandLine = DataReaderExtensions2.GetString(reader, ColumnCommandLine);
            Image = DataReaderExtensions2.GetString(reader, ColumnImage);
            ImagePath = DataReaderExtensions2.GetString(reader, ColumnImagePath);
            IpAddress = DataReaderExtensions2.GetString(reader, ColumnIpAddress);
            IpPort = DataReaderExtensions2.GetString(reader, ColumnIpPort);
            ObjectName = DataReaderExtensions2.GetString(reader, ColumnObjectName);
            ObjectType = DataReaderExtensions2.GetString(reader, ColumnObjectType);
            SubjectUserName = DataReaderExtensions2.GetString(reader, ColumnSubjectUserName);
            TargetUserName = DataReaderExtensions2.GetString(reader, ColumnTargetUserName);
            TargetName = DataReaderExtensions2.GetString(reader, ColumnTargetName);
            Application = DataReaderExtensions2.GetString(reader, ColumnApplication);
            WorkstationName = DataReaderExtensions2.GetString(reader, ColumnWorkstationName);

            // Called after every specific field is set; its result is what this method returns.
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        /// <summary>
        /// Returns the names of all the fields that are specific to this instance.
        /// </summary>
        /// <param name="dbEngine">The database engine that will be used to store this database item.</param>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            // Order is base fields, then 32 named columns, then StringItem0 to StringItem4, then
            // IntItem0 and IntItem1, for 39 columns after the base; GetSpecificValuesToStore
            // yields values in exactly this sequence.
            return base.GetSpecificFieldsToStore(dbEngine).Concat(new[]
                {
                    ColumnEventId, ColumnEventCluster, ColumnEventType, ColumnEventCategory, ColumnEventQualifiers, ColumnWrittenTimeUtc,
                    ColumnComputerName, ColumnSourceName, ColumnUserSid, ColumnStrings, ColumnChannel, ColumnSigmaRule,
                    ColumnProcessName, ColumnTask, ColumnTaskName, ColumnTaskContent, ColumnLogonType, ColumnLogonProcessName,
                    ColumnServiceName, ColumnServiceFileName, ColumnCommandLine, ColumnImage,
                    ColumnImagePath, ColumnIpAddress, ColumnIpPort, ColumnObjectName, ColumnObjectType, ColumnSubjectUserName,
                    ColumnTargetUserName, ColumnTargetName, ColumnApplication, ColumnWorkstationName
                }).Concat(Enumerable.Range(0, NumberOfStrings).Select(StringItemKey)).Concat(
                    Enumerable.Range(0, NumberOfInts).Select(IntItemKey));
        }

        /// <summary>
        /// Returns the values of all the fields that are specific to this instance.
        /// The order of the values must be the same as the order of the fields returned by GetSpecificFieldsToStore().
        /// </summary>
        /// <param name="dbEngine">The database engine that will be used to store this database item.</param>
        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            // Values are boxed in the same order as the field names; the int slots are cast to
            // object because an IEnumerable<int> does not convert to IEnumerable<object> by
            // covariance, while the string slot sequence does.
            return base.GetSpecificValuesToStore(dbEngine).Concat(
                new object[]
                {
                    EventId, EventCluster, EventType, EventCategory, EventQualifiers, WrittenTimeUtc, ComputerName, 
                    SourceName, UserSid, Strings, Channel, SigmaRule,
                    ProcessName, Task, TaskName, TaskContent, LogonType, LogonProcessName, ServiceName, ServiceFileName, CommandLine, Image,
                    ImagePath, IpAddress, IpPort, ObjectName, ObjectType, SubjectUserName, TargetUserName, TargetName,
                    Application, WorkstationName
                }).Concat(Enumerable.Range(0, NumberOfStrings).Select(i => m_strings[i])).Concat(
                    Enumerable.Range(0, NumberOfInts).Select(i => (object)m_ints[i]));
        }

        #region Internal Helpers

        /// <summary>
        /// The body is empty, so every call returns at once and the only index checking left is the
        /// array access in each accessor.
        /// </summary>
        private static void CheckIndex(int i, bool forSet = true)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Valid indices are 0 to 4; others throw from the array access.
        /// </summary>
        public string GetStringAt(int i)
        {
            CheckIndex(i);
            return m_strings[i];
        }
        /// <summary>
        /// Writes string slot i (0 to 4); the value is persisted under StringItemKey(i).
        /// </summary>
        public void SetStringItem(int i, string value)
        {
            CheckIndex(i);
            m_strings[i] = value;
        }

        /// <summary>
        /// Reads int slot i (0 or 1); a slot never set or loaded returns 0.
        /// </summary>
        public int GetNumericInsert(int i)
        {
            CheckIndex(i);
            return m_ints[i];
        }
        /// <summary>
        /// Writes int slot i (0 or 1); the value is persisted under IntItemKey(i).
        /// </summary>
        public void SetIntItem(int i, int value)
        {
            CheckIndex(i);
            m_ints[i] = value;
        }

        /// <summary>
        /// StringItemKey(2) gives "StringItem2"; GetSpecificFieldsToStore uses it as a method group
        /// to list the slot columns.
        /// </summary>
        public static string StringItemKey(int idx)
        {
            return String.Format(StringItemPrefix, TextUtil.ToInvariantString(idx));
        }

        /// <summary>
        /// IntItemKey(1) gives "IntItem1"; it names the int slot columns in the same way.
        /// </summary>
        public static string IntItemKey(int idx)
        {
            return String.Format(IntItemPrefix, TextUtil.ToInvariantString(idx));
        }

        /// <summary>
        /// GetProfileId and SetProfileId go through the ProfileRecord2 view of this object, while GetDiskId and SetDiskId go through
        /// the DiskBackedEntity view. Each getter pairs with the setter on the same view.
        /// </summary>
        int IOrderedItem.GetProfileId()
        {
            // The call binds to a GetProfileId reachable through this, not to this explicit
            // interface member, which cannot be named through the class type, so it does not
            // recurse.
            return this.GetProfileId();
        }

        void IOrderedItem.SetProfileId(int value)
        {
            // Binds to SetProfileId through this in the same way, not back to this member.
            this.SetProfileId(value);
        }

        int IOrderedItem.GetDiskId()
        {
            // Binds to GetDiskId through this, the same call the file-based constructor makes on
            // its EventLogFile.
            return this.GetDiskId();
        }

        void IOrderedItem.SetDiskId(int value)
        {
            // Binds to SetDiskId through this, the same call both constructors use to store the
            // disk id.
            this.SetDiskId(value);
        }

        #endregion
    }
}

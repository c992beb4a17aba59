using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;

using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.Base.Registry;

namespace EvidenceCenter.DataModel.IncidentInvestigation {
	/// <summary>
	/// Scheduled task information on Windows PC
	/// </summary>
	public sealed class ScheduledTaskItem: DerivedFromRegistryItemBase<ScheduledTaskItem>, IScheduledTaskItem {

		#region Constants

		/// <summary>
		/// Path field name in DB
		/// </summary>
		public const string PathColumn = "Path";
		/// <summary>
		/// KeyPath field name in DB
		/// </summary>
		public const string KeyPathColumn = "KeyPath";
		/// <summary>
		/// TaskName field name in DB
		/// </summary>
		public const string TaskNameColumn = "TaskName";
		/// <summary>
		/// Hash field name in DB
		/// </summary>
		public const string HashColumn = "Hash";
		/// <summary>
		/// Version field name in DB
		/// </summary>
		public const string VersionColumn = "Version";
		/// <summary>
		/// SecurityDescriptor field name in DB
		/// </summary>
		public const string SecurityDescriptorColumn = "SecurityDescriptor";
		/// <summary>
		/// Source field name in DB
		/// </summary>
		public const string SourceColumn = "Source";
		/// <summary>
		/// Author field name in DB
		/// </summary>
		public const string AuthorColumn = "Author";
		/// <summary>
		/// Description field name in DB
		/// </summary>
		public const string DescriptionColumn = "Description";
		/// <summary>
		/// URI field name in DB
		/// </summary>
		public const string UriColumn = "URI";
		/// <summary>
		/// Triggers field name in DB
		/// </summary>
		public const string TriggersColumn = "Triggers";
		/// <summary>
		/// Actions field name in DB
		/// </summary>
		public const string ActionsColumn = "Actions";
		/// <summary>
		/// DynamicInfoDate field name in DB
		/// </summary>
		public const string DynamicInfoDateColumn = "DynamicInfoDate";
		/// <summary>
		/// Schema field name in DB
		/// </summary>
		public const string SchemaColumn = "Schema";
		/// <summary>
		/// Data field name in DB
		/// </summary>
		public const string DataColumn = "Data";
		/// <summary>
		/// Date field name in DB
		/// </summary>
		public const string DateColumn = "Date";
		/// <summary>
		/// UserId field name in DB
		/// </summary>
		public const string UserIdColumn = "UserId";
		/// <summary>
		/// LogonType field name in DB
		/// </summary>
		public const string LogonTypeColumn = "LogonType";
		/// <summary>
		/// RunLevel field name in DB
		/// </summary>
		public const string RunLevelColumn = "RunLevel";
		/// <summary>
		/// Command field name in DB
		/// </summary>
		public const string CommandColumn = "Command";
		/// <summary>
		/// Arguments field name in DB
		/// </summary>
		public const string ArgumentsColumn = "Arguments";
		/// <summary>
		/// IsWhitelisted field name in DB
		/// </summary>
		public const string IsWhitelistedColumn = "IsWhitelisted";

		const string ScheduleTasksWhiteListFile = "ScheduleTasksWhiteListNames.txt";
		const string ScheduleTasksMicrosoftAuthoredFile = "SheduleTasksMicrosoftAuthored.txt";

		static string[] _scheduleTasksWhiteList;
		static string[] _scheduleTasksMicrosoftAuthoredList;

		/// <summary>
		/// The list is loaded from the file on first use and cached in a static field, so every
		/// instance shares it for the life of the process. Changes to the file after the first load
		/// are not seen.
		/// </summary>
		static string[] ScheduleTasksWhiteList => _scheduleTasksWhiteList ?? (_scheduleTasksWhiteList = WhiteListLoader.LoadWhiteList(ScheduleTasksWhiteListFile));

		/// <summary>
		/// Loaded and cached the same way as the whitelist, the first time UpdateData reaches the
		/// list check.
		/// </summary>
		static string[] ScheduleTasksMicrosoftAuthoredList => _scheduleTasksMicrosoftAuthoredList ?? (_scheduleTasksMicrosoftAuthoredList = WhiteListLoader.LoadWhiteList(ScheduleTasksMicrosoftAuthoredFile));

		#endregion

		#region Properties

		/// <summary>
		/// Path of the scheduled task
		/// </summary>
		public string Path { get => _path; set => _path = value; }

		/// <summary>
		/// Reg Key Path
		/// </summary>
		public string KeyPath { get => _keyPath; set => _keyPath = value; }

		/// <summary>
		/// Task folder relative to the task cache key
		/// </summary>
		public string GetTaskFolder() => (KeyPath == null ? null : TextUtil.RemovePrefix(KeyPath, @"Microsoft\Windows NT\CurrentVersion\Schedule\TaskCache\Tasks\", StringComparison.InvariantCulture));

		/// <summary>
		/// Task name
		/// </summary>
		public string TaskName { get => _taskName; set => _taskName = value; }

		/// <summary>
		/// Hash
		/// </summary>
		public string Hash { get => _hash; set => _hash = value; }

		/// <summary>
		/// Version
		/// </summary>
		public string Version { get => _version; set => _version = value; }
		/// <summary>
		/// SecurityDescriptor
		/// </summary>
		public string SecurityDescriptor { get => _securityDescriptor; set => _securityDescriptor = value; }

		/// <summary>
		/// Source
		/// </summary>
		public string Source { get => _source; set => _source = value; }

		/// <summary>
		/// Author information
		/// </summary>
		public string Author {
			get => _author;
			set => _author = value;
		}

		/// <summary>
		/// Description
		/// </summary>
		public string Description { get => _description; set => _description = value; }

		/// <summary>
		/// URI
		/// </summary>
		public string Uri { get => _uri; set => _uri = value; }

		/// <summary>
		/// Triggers
		/// </summary>
		public string Triggers { get => _triggers; set => _triggers = value; }

		/// <summary>
		/// Actions
		/// </summary>
		public string Actions { get => _actions; set => _actions = value; }

		/// <summary>
		/// Dynamic info date
		/// </summary>
		public DateTime? DynamicInfo { get => _dynamicInfo; set => _dynamicInfo = value; }

		/// <summary>
		/// Schema
		/// </summary>
		public string Schema { get => _schema; set => _schema = value; }

		/// <summary>
		/// Data
		/// </summary>
		public string Data { get => _data; set => _data = value; }

		/// <summary>
		/// DateTime tag
		/// </summary>
		public string Date { get => _date; set => _date = value; }

		/// <summary>
		/// User id
		/// </summary>
		public string UserId { get => _userId; set => _userId = value; }

		/// <summary>
		/// Logon Type
		/// </summary>
		public string LogonType { get => _logonType; set => _logonType = value; }

		/// <summary>
		/// RunLevel
		/// </summary>
		public string RunLevel { get => _runLevel; set => _runLevel = value; }

		/// <summary>
		/// Command
		/// </summary>
		public string Command { get => _command; set => _command = value; }

		/// <summary>
		/// Arguments
		/// </summary>
		public string Arguments { get => _arguments; set => _arguments = value; }

		/// <summary>
		/// IsWhitelisted
		/// </summary>
		public bool IsWhitelisted { get => _isWhitelisted; private set => _isWhitelisted = value; }

		#endregion

		#region ItemBase

		/// <summary>
		/// Table name
		/// </summary>
		public override string TableName {
			// This is the table name used for storage. It differs from the class name, and
			// changing it points reads and writes at a different table.
			get { return "ScheduleTaskItem"; }
		}

		/// <summary>
		/// Table Db group
		/// </summary>
		public override DbGroup DbGroup {
			get { return DbGroup.Main; }
		}

		/// <summary>
		/// Key Abstraction Type
		/// </summary>
		public override KeyAbstractionType KeyAbstractionType {
			get { return KeyAbstractionType.ScheduledTask; }
		}

		/// <summary>
		/// Reading speciofic fields from DB
		/// </summary>
		protected override ScheduledTaskItem InitializeSpecificByReader(DbEngine dbEngine, System.Data.IDataReader reader, object additionalArg) {
			// The literal "Path" has the same value as PathColumn. Columns are read by name, so
			// the order of these reads does not matter.
			Path = reader.GetString("Path");
			KeyPath = reader.GetString(KeyPathColumn);
			TaskName = reader.GetString(TaskNameColumn);
			Hash = reader.GetString(HashColumn);
			Version = reader.GetString(VersionColumn);
			SecurityDescriptor = reader.GetString(SecurityDescriptorColumn);
			Source = reader.GetString(SourceColumn);
			Author = reader.GetString(AuthorColumn);
			Description = reader.GetString(DescriptionColumn);
			Uri = reader.GetString(UriColumn);
			Triggers = reader.GetString(TriggersColumn);
			Actions = reader.GetString(ActionsColumn);
			// DynamicInfo is nullable, so the stored date may be absent.
			DynamicInfo = reader.GetNullableDateTime(DynamicInfoDateColumn);
			Schema = reader.GetString(SchemaColumn);
			Data = reader.GetString(DataColumn);
			Date = reader.GetString(DateColumn);
			IsWhitelisted = reader.GetBool(IsWhitelistedColumn);
			UserId = reader.GetString(UserIdColumn);
			LogonType = reader.GetString(LogonTypeColumn);
			RunLevel = reader.GetString(RunLevelColumn);
			Command = reader.GetString(CommandColumn);
			Arguments = reader.GetString(ArgumentsColumn);
			// Base fields are filled after the task fields, and the result of the base call is
			// what gets returned.
			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		/// <summary>
		/// Returns field names to store for SQL queries
		/// </summary>
		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) {
			// KeyPath comes before Path in this list, which is not the order the properties are
			// declared in. GetSpecificValuesToStore depends on this exact order.
			return base.GetSpecificFieldsToStore(dbEngine).Concat(
				new[] { KeyPathColumn, PathColumn, TaskNameColumn, HashColumn, VersionColumn, SecurityDescriptorColumn, SourceColumn, AuthorColumn,
					DescriptionColumn, UriColumn, TriggersColumn, ActionsColumn, DynamicInfoDateColumn, SchemaColumn, DataColumn, DateColumn, IsWhitelistedColumn,
					UserIdColumn, LogonTypeColumn, RunLevelColumn, CommandColumn, ArgumentsColumn });
		}

		/// <summary>
		/// Returns corresponded values to store for SQL queries
		/// </summary>
		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) {
			// Values must follow exactly the column order in GetSpecificFieldsToStore: KeyPath
			// first, then Path, and so on. Any column added or moved there must be added or moved
			// at the same position here, or values are written into the wrong columns.
			return base.GetSpecificValuesToStore(dbEngine).Concat(
				//In the same order as fields
				new object[] { KeyPath, Path, TaskName, Hash, Version, SecurityDescriptor, Source, Author,
					Description, Uri, Triggers, Actions, DynamicInfo, Schema, Data, Date, IsWhitelisted,
					UserId, LogonType,RunLevel, Command, Arguments});
		}

		#endregion

		/// <summary>
		/// Ctor. Used by ORM
		/// </summary>
		[Obsolete("Used only by ORM")]
		public ScheduledTaskItem() {
		}

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="item">IItemBase</param>
		public ScheduledTaskItem(IItemBase item) : base(item) {
			// KeyPath is copied from the source item after the base constructor has run.
			KeyPath = item.KeyPath;
		}

		string _path;
		string _keyPath;
		string _taskName;
		string _hash;
		string _version;
		string _securityDescriptor;
		string _source;
		string _author;
		string _description;
		string _uri;
		string _triggers;
		string _actions;
		DateTime? _dynamicInfo;
		string _schema;
		string _data;
		string _date;
		string _userId;
		string _logonType;
		string _runLevel;
		string _command;
		string _arguments;
		bool _isWhitelisted;

		/// <summary>
		/// Call this after TaskName is set, because the result depends only on TaskName. The flag
		/// is stored in the IsWhitelisted column. When an item is read back from the database, the
		/// stored flag is used and is not recomputed.
		/// </summary>
		public void CheckWhitelisted() {
			IsWhitelisted = TextUtil.EqualsAny(TaskName, ScheduleTasksWhiteList);
		}

		/// <summary>
		/// Rewrites Author to "Microsoft Corporation" only when every check below passes. Any other
		/// value is left unchanged.
		/// </summary>
		public void UpdateData() {
			string value = Author;

			// A null or empty Author returns here, before the list is loaded.
			if (string.IsNullOrEmpty(value)) {
				return;
			}
			// Values that the vendor name begins with are left as they are.
			if (TextUtil.StartsWith("Microsoft Corporation", value)) {
				return;
			}
			// Only values starting with "$" can be replaced. Other values return here without
			// touching the authored list file.
			if (!value.StartsWith("$")) {
				return;
			}
			// The value must appear in the authored list. A "$" value not in the
			// list is kept.
			if (!TextUtil.EqualsAny(value, ScheduleTasksMicrosoftAuthoredList)) {
				return;
			}
			Author = "Microsoft Corporation";
		}

		#region Cache

		/// <summary>
		/// This field is excluded from serialization and is used only as an in-memory lookup key.
		/// </summary>
		[NonSerialized]
		internal string LookupKey;

		#endregion
	}
}

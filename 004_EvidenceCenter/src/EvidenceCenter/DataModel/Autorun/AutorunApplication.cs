/*
 * Models an autorun application record, holding its name, path, arguments, autorun flag, two UTC
 * timestamps, schedule rule, script text and user, and maps it to the "AutorunApplication" table
 * in the main database group. Saving builds two parallel sequences: the base columns plus nine
 * column names, and the base values plus nine values in the same order. Loading reads the same
 * nine columns back by name and then hands the reader to the base class. The explicit IOrderedItem
 * members pass profile and disk ids through to the generic base record types.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvidenceCenter.DataModel.Autorun
{
	public class AutorunApplication : ArtifactModelBase<AutorunApplication>, IAutorunApplication, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction
	{
		/// <summary>
		/// These constants hold the column names, but the lists and reads below repeat them as
		/// literals, so renaming a column means changing every literal too.
		/// </summary>
		public const string ApplicationNameFieldName = "ApplicationName";

		public const string ApplicationPathFieldName = "ApplicationPath";

		public const string ArgumentsFieldName = "Arguments";

		public const string IsAutorunModeOnFieldName = "IsAutorunModeOn";

		public const string CreationTimeFieldName = "CreationTime";

		public const string ModificationTimeFieldName = "ModificationTime";

		public const string ScheduleRuleFieldName = "ScheduleRule";

		public const string ScriptTextFieldName = "ScriptText";

		/// <summary>
		/// The UserName column backs the User property, so the column name and the property name
		/// differ.
		/// </summary>
		public const string UserNameFieldName = "UserName";

		private string _AutorunApplicationName;

		private string _AutorunApplicationPath;

		private string _AutorunArguments;

		private bool _IsAutorunModeOn;

		private DateTime _CreationTimeUtc;

		private DateTime _ModificationTimeUtc;

		private string _ScheduleRule;

		private string _ScriptText;

		private string _User;

		/// <summary>
		/// NonSerialized keeps this field out of runtime serialization, and it is not among the
		/// columns this class adds for storage.
		/// </summary>
		[NonSerialized]
		internal string transientText;

		public string ApplicationName
		{
			get
			{
				return _AutorunApplicationName;
			}
			set
			{
				_AutorunApplicationName = value;
			}
		}

		public string ApplicationPath
		{
			get
			{
				return _AutorunApplicationPath;
			}
			set
			{
				_AutorunApplicationPath = value;
			}
		}

		public string Arguments
		{
			get
			{
				return _AutorunArguments;
			}
			set
			{
				_AutorunArguments = value;
			}
		}

		public bool IsAutorunModeOn
		{
			get
			{
				return _IsAutorunModeOn;
			}
			set
			{
				_IsAutorunModeOn = value;
			}
		}

		/// <summary>
		/// Stored in and read from the CreationTime column, without the Utc suffix.
		/// </summary>
		public DateTime CreationTimeUtc
		{
			get
			{
				return _CreationTimeUtc;
			}
			set
			{
				_CreationTimeUtc = value;
			}
		}

		public DateTime ModificationTimeUtc
		{
			get
			{
				return _ModificationTimeUtc;
			}
			set
			{
				_ModificationTimeUtc = value;
			}
		}

		public string ScheduleRule
		{
			get
			{
				return _ScheduleRule;
			}
			set
			{
				_ScheduleRule = value;
			}
		}

		public string ScriptText
		{
			get
			{
				return _ScriptText;
			}
			set
			{
				_ScriptText = value;
			}
		}

		public string User
		{
			get
			{
				return _User;
			}
			set
			{
				_User = value;
			}
		}

		public override string TableName => "AutorunApplication";

		public override DbGroup DbGroup => DbGroup.Main;

		public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.AutorunApplication;

		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			// Names are matched to values by position, so this order must mirror
			// GetSpecificValuesToStore; for example, the fifth name, CreationTime, pairs with the
			// fifth value, CreationTimeUtc.
			return base.GetSpecificFieldsToStore(dbEngine).Concat(new string[9]
			{
				"ApplicationName",
				"ApplicationPath",
				"Arguments",
				"IsAutorunModeOn",
				"CreationTime",
				"ModificationTime",
				"ScheduleRule",
				"ScriptText",
				"UserName"
			});
		}

		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			// Keep the same order and count as the field list above; adding a column means
			// appending to both arrays at the same index.
			return base.GetSpecificValuesToStore(dbEngine).Concat(new object[9]
			{
				ApplicationName,
				ApplicationPath,
				Arguments,
				IsAutorunModeOn,
				CreationTimeUtc,
				ModificationTimeUtc,
				ScheduleRule,
				ScriptText,
				User
			});
		}

		protected override AutorunApplication InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			// Each column is read by name, so the order of these reads does not matter.
			ApplicationName = DataReaderExtensions2.GetString(reader, "ApplicationName");
			ApplicationPath = DataReaderExtensions2.GetString(reader, "ApplicationPath");
			Arguments = DataReaderExtensions2.GetString(reader, "Arguments");
			IsAutorunModeOn = DataReaderExtensions2.GetBool(reader, "IsAutorunModeOn");
			CreationTimeUtc = DataReaderExtensions2.GetDateTime(reader, "CreationTime");
			ModificationTimeUtc = DataReaderExtensions2.GetDateTime(reader, "ModificationTime");
			ScheduleRule = DataReaderExtensions2.GetString(reader, "ScheduleRule");
			ScriptText = DataReaderExtensions2.GetString(reader, "ScriptText");
			User = DataReaderExtensions2.GetString(reader, "UserName");
			// The base initializer runs after the nine assignments, and its return value is what
			// the caller receives.
			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		public static SortKey[] AddTimestampFields(SortKey sortKey)
		{
			// Builds sort keys from the given key plus the CreationTime and ModificationTime
			// columns.
			return SortKey.FromNames(sortKey, new string[2]
			{
				"CreationTime",
				"ModificationTime"
			}, null);
		}

		/// <summary>
		/// The explicit interface members forward to the generic record interfaces so callers
		/// holding only IOrderedItem reach the same profile and disk ids.
		/// </summary>
		int IOrderedItem.GetProfileId()
		{
			return this.GetProfileId();
		}

		void IOrderedItem.SetProfileId(int id)
		{
			((ProfileRecord2<AutorunApplication>)(object)this).SetProfileId(id);
		}

		int IOrderedItem.GetDiskId()
		{
			return this.GetDiskId();
		}

		void IOrderedItem.SetDiskId(int id)
		{
			((DiskBackedEntity<AutorunApplication>)(object)this).SetDiskId(id);
		}
	}
}

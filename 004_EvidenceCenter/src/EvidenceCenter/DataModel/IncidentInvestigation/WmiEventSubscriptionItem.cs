/*
 * Holds one WMI event subscription record made of six text fields (name, filter, query, type,
 * arguments, other) and maps it to the "WMIEventSubscription" table in the main database group.
 * Persistence runs through the base class overrides. The store overrides supply a column list and
 * a value list, matched by position. InitializeSpecificByReader fills an instance back from a data
 * row. The explicit IOrderedItem members pass profile and disk ids through to the same-named
 * methods on the instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using EvidenceCenter.Base;
using EvidenceCenter.Database;


namespace EvidenceCenter.DataModel.IncidentInvestigation
{
	public sealed class WmiEventSubscriptionItem : ArtifactModelBase<WmiEventSubscriptionItem>, IWmiEventSubscriptionItem, IProfileItemKeyAbstraction, IOrderedItem, IProfileKey, IRegistryKeyItem, IKeyAbstraction
	{
		private string name;

		private string filter;

		private string query;

		private string type;

		private string arguments;

		private string other;

		public const string NameColumn = "Name";

		public const string FilterColumn = "Filter";

		public const string QueryColumn = "Query";

		public const string TypeColumn = "Type";

		public const string ArgumentsColumn = "Arguments";

		public const string OtherColumn = "Other";

		[NonSerialized]
		internal string cachedScratch;

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string Filter
		{
			get
			{
				return filter;
			}
			set
			{
				filter = value;
			}
		}

		public string Query
		{
			get
			{
				return query;
			}
			set
			{
				query = value;
			}
		}

		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public string Arguments
		{
			get
			{
				return arguments;
			}
			set
			{
				arguments = value;
			}
		}

		public string Other
		{
			get
			{
				return other;
			}
			set
			{
				other = value;
			}
		}

		public override string TableName
		{
			get
			{
				return "WMIEventSubscription";
			}
		}

		public override DbGroup DbGroup
		{
			get
			{
				return DbGroup.Main;
			}
		}

		public override KeyAbstractionType KeyAbstractionType
		{
			get
			{
				return KeyAbstractionType.WmiEventSubscription;
			}
		}

		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			// Inherited columns come first, then these six. This order must match the value list
			// in GetSpecificValuesToStore entry for entry, or values land in the wrong columns.
			return base.GetSpecificFieldsToStore(dbEngine).Concat(new string[6]
			{
				"Name",
				"Filter",
				"Query",
				"Type",
				"Arguments",
				"Other"
			});
		}

		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			// Values follow the exact order of the column names in GetSpecificFieldsToStore.
			return base.GetSpecificValuesToStore(dbEngine).Concat(new object[6]
			{
				Name,
				Filter,
				Query,
				Type,
				Arguments,
				Other
			});
		}

		/// <summary>
		/// All six fields stay null until InitializeSpecificByReader fills them from a row.
		/// </summary>
		[Obsolete("Used only by ORM")]
		public WmiEventSubscriptionItem()
		{
		}

		/// <summary>
		/// Only Name and Filter are set here. Query, Type, Arguments and Other remain null until
		/// assigned.
		/// </summary>
		public WmiEventSubscriptionItem(string name, string filter)
		{
			this.Name = name;
			Filter = filter;
		}

		/// <summary>
		/// This class reads its own six columns first, then hands the reader to the base and
		/// returns whatever instance the base gives back.
		/// </summary>
		protected override WmiEventSubscriptionItem InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			Name = DataReaderExtensions2.GetString(reader, "Name");
			Filter = DataReaderExtensions2.GetString(reader, "Filter");
			Query = DataReaderExtensions2.GetString(reader, "Query");
			Type = DataReaderExtensions2.GetString(reader, "Type");
			Arguments = DataReaderExtensions2.GetString(reader, "Arguments");
			Other = DataReaderExtensions2.GetString(reader, "Other");
			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		/// <summary>
		/// These explicit implementations let the item be used through IOrderedItem. Each one
		/// forwards the call unchanged.
		/// </summary>
		int IOrderedItem.GetProfileId()
		{
			return this.GetProfileId();
		}

		void IOrderedItem.SetProfileId(int diskId)
		{
			this.SetProfileId(diskId);
		}

		int IOrderedItem.GetDiskId()
		{
			return this.GetDiskId();
		}

		void IOrderedItem.SetDiskId(int diskId)
		{
			this.SetDiskId(diskId);
		}
	}
}

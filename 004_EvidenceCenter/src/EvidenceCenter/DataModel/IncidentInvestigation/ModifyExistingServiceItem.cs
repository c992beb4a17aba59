/*
 * Stores one registry-derived record of a modified existing service (library, service name and a
 * whitelist flag) in table "ModifyExistingServiceItem" of the main database group.
 * GetSpecificFieldsToStore and GetSpecificValuesToStore each append their three entries after the
 * base class's entries, so names and values line up by position. InitializeSpecificByReader reads
 * the same three columns and then passes the reader to the base. The explicit IOrderedItem members
 * forward to the class's own profile and disk id accessors.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Registry;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvidenceCenter.DataModel.IncidentInvestigation
{
	public sealed class ModifyExistingServiceItem : DerivedFromRegistryItemBase<ModifyExistingServiceItem>, IModifyExistingServiceItem, IProfileItemKeyAbstraction, IOrderedItem, IProfileKey, IRegistryKeyItem, IKeyAbstraction
	{
		[NonSerialized]
		internal string cachedKeyPath;
		private string library;

		public string Library
		{
			get
			{
				return this.library;
			}
			set
			{
				this.library = value;
			}
		}

		private string serviceName;

		public string ServiceName
		{
			get
			{
				return this.serviceName;
			}
			set
			{
				this.serviceName = value;
			}
		}

		private bool isWhitelisted;

		public bool IsWhitelisted
		{
			get
			{
				return this.isWhitelisted;
			}
			set
			{
				this.isWhitelisted = value;
			}
		}

		/// <summary>
		/// Checks the current ServiceName against the shared ServiceItem whitelist each time it is
		/// called, separately from the stored IsWhitelisted flag.
		/// </summary>
		public bool IsServiceWhitelisted()
		{
			return TextUtil.EqualsAny(this.ServiceName, ServiceItem.ServicesWhiteList);
		}

		public override string TableName
		{
			get
			{
				return "ModifyExistingServiceItem";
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
				return KeyAbstractionType.ModifyExistingServiceItem;
			}
		}

		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			return base.GetSpecificFieldsToStore(dbEngine).Concat(new string[]
			{
				"Library",
				"ServiceName",
				"IsWhitelisted"
			});
		}

		/// <summary>
		/// The values must keep the same order as the names in GetSpecificFieldsToStore, so a new
		/// column has to be added at the same position in both.
		/// </summary>
		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			return base.GetSpecificValuesToStore(dbEngine).Concat(new object[]
			{
				this.Library,
				this.ServiceName,
				this.IsWhitelisted
			});
		}

		[Obsolete("Used only by ORM")]
		public ModifyExistingServiceItem()
		{
		}

		public ModifyExistingServiceItem(IItemBase sharedItem) : base(sharedItem)
		{
		}

		protected override ModifyExistingServiceItem InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			this.ServiceName = DataReaderExtensions2.GetString(reader, "ServiceName");
			this.Library = DataReaderExtensions2.GetString(reader, "Library");
			this.IsWhitelisted = DataReaderExtensions2.GetBool(reader, "IsWhitelisted");
			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		/// <summary>
		/// Returns the third backslash-separated segment of KeyPath, for example "A\B\C\D" gives
		/// "C". It returns an empty string when the item is null, the path is empty, or the path
		/// has fewer than three segments.
		/// </summary>
		public static string GetLibraryFromKeyPath(IItemBase item)
		{
			if (item == null || string.IsNullOrEmpty(item.KeyPath))
			{
				return string.Empty;
			}
			string[] array = item.KeyPath.Split(new char[]
			{
				'\\'
			});
			if (array.Length < 3)
			{
				return string.Empty;
			}
			return array[2];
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

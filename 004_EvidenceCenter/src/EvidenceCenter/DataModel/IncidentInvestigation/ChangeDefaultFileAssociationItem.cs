/*
 * Holds one stored record of a default file association change: five string values on top of a
 * registry-derived base item. The base class drives persistence by asking this class for the
 * column names and matching values to write, and by calling the reader-based initializer when a
 * row is loaded. Each property maps to one column named by its FieldName constant, which ties the
 * write path and the read path together.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvidenceCenter.DataModel.IncidentInvestigation
{
	public sealed class ChangeDefaultFileAssociationItem : DerivedFromRegistryItemBase<ChangeDefaultFileAssociationItem>, IChangeDefaultFileAssociationItem, IProfileItemKeyAbstraction, IOrderedItem, IProfileKey, IRegistryKeyItem, IKeyAbstraction
	{
		/// <summary>
		/// NonSerialized makes formatter-based serialization skip this field, and it is not in the
		/// stored field list, so it is not written to the database either.
		/// </summary>
		[NonSerialized]
		internal string runtimeState;

		/// <summary>
		/// Each FieldName constant is used both when storing and when reading, so renaming one
		/// changes the column name on both paths.
		/// </summary>
		public const string ApplicationFieldName = "Application";
		private string appName;
		public string Application
		{
			get
			{
				return appName;
			}
			set
			{
				appName = value;
			}
		}

		public const string DefaultPathFieldName = "DefaultPath";
		private string ddeDefaultPath;
		public string DefaultPath
		{
			get
			{
				return ddeDefaultPath;
			}
			set
			{
				ddeDefaultPath = value;
			}
		}

		public const string DelegateExecuteFieldName = "DelegateExecute";
		private string delegateExecute;
		public string DelegateExecute
		{
			get
			{
				return delegateExecute;
			}
			set
			{
				delegateExecute = value;
			}
		}

		public const string MultiSelectModelFieldName = "MultiSelectModel";
		private string multiSelectModel;
		public string MultiSelectModel
		{
			get
			{
				return multiSelectModel;
			}
			set
			{
				multiSelectModel = value;
			}
		}

		public const string IsolatedCommandFieldName = "IsolatedCommand";
		private string isolatedCommand;
		public string IsolatedCommand
		{
			get
			{
				return isolatedCommand;
			}
			set
			{
				isolatedCommand = value;
			}
		}

		public override string TableName
		{
			get
			{
				return "ChangeDefaultFileAssociationItem";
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
				return KeyAbstractionType.ChangeDefaultFileAssociationItem;
			}
		}

		/// <summary>
		/// These names follow the base class's names in the same order as the values in
		/// GetSpecificValuesToStore, and the two lists are paired by position, so a new column must
		/// go at the same place in both.
		/// </summary>
		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			return base.GetSpecificFieldsToStore(dbEngine).Concat(new string[] { ApplicationFieldName, DefaultPathFieldName, DelegateExecuteFieldName, MultiSelectModelFieldName, IsolatedCommandFieldName });
		}

		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			return base.GetSpecificValuesToStore(dbEngine).Concat(new object[] { Application, DefaultPath, DelegateExecute, MultiSelectModel, IsolatedCommand });
		}

		/// <summary>
		/// Used only by ORM
		/// </summary>
		[Obsolete("Used only by ORM")]
		public ChangeDefaultFileAssociationItem()
		{
		}

		/// <summary>
		/// The base constructor takes the source registry item, and this constructor sets none of
		/// the five specific properties itself.
		/// </summary>
		public ChangeDefaultFileAssociationItem(IItemBase sourceRegistryItem) : base(sourceRegistryItem)
		{
		}

		/// <summary>
		/// Fills the five properties from the columns with these names, then passes the reader to
		/// the base class and returns its result.
		/// </summary>
		protected override ChangeDefaultFileAssociationItem InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			Application = DataReaderExtensions2.GetString(reader, ApplicationFieldName);
			DefaultPath = DataReaderExtensions2.GetString(reader, DefaultPathFieldName);
			DelegateExecute = DataReaderExtensions2.GetString(reader, DelegateExecuteFieldName);
			MultiSelectModel = DataReaderExtensions2.GetString(reader, MultiSelectModelFieldName);
			IsolatedCommand = DataReaderExtensions2.GetString(reader, IsolatedCommandFieldName);
			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		#region Auto Generated Interfaces Implementations

		/// <summary>
		/// These explicit members forward to the instance-level profile and disk id methods, so
		/// code holding an IOrderedItem reads and writes the same values.
		/// </summary>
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
		#endregion
	}
}

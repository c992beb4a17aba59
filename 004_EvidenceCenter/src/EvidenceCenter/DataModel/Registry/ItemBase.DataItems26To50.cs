/*
 * Holds twenty-five private string slots, numbered 26 through 50, each a plain pass-through to its
 * own backing field with no validation, conversion or change notification. Because every property
 * is private, only code inside ItemBase can read or write them. A read returns whatever string was
 * last stored there, null included, and a write replaces it unconditionally.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;

namespace EvidenceCenter.DataModel.Registry
{
    public partial class ItemBase : ArtifactModelBase<ItemBase>, IItemBase, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IDescribedItem
    {
		/// <summary>
		/// The getter and setter touch only dataItem26Value, so going through this property or
		/// using the field directly gives the same result, and the last write wins.
		/// </summary>
		private string DataItem26
		{
			get
			{
				return this.dataItem26Value;
			}
			set
			{
				// Stores the value exactly as given, so null and empty strings are kept as they
				// are and not turned into a default.
				this.dataItem26Value = value;
			}
		}
		private string DataItem27
		{
			get
			{
				return this.dataItem27Value;
			}
			set
			{
				this.dataItem27Value = value;
			}
		}
		private string DataItem28
		{
			get
			{
				return this.dataItem28Value;
			}
			set
			{
				this.dataItem28Value = value;
			}
		}
		private string DataItem29
		{
			get
			{
				return this.dataItem29Value;
			}
			set
			{
				this.dataItem29Value = value;
			}
		}
		private string DataItem30
		{
			get
			{
				return this.dataItem30Value;
			}
			set
			{
				this.dataItem30Value = value;
			}
		}
		private string DataItem31
		{
			get
			{
				return this.dataItem31Value;
			}
			set
			{
				this.dataItem31Value = value;
			}
		}
		private string DataItem32
		{
			get
			{
				return this.dataItem32Value;
			}
			set
			{
				this.dataItem32Value = value;
			}
		}
		private string DataItem33
		{
			get
			{
				return this.dataItem33Value;
			}
			set
			{
				this.dataItem33Value = value;
			}
		}
		private string DataItem34
		{
			get
			{
				return this.dataItem34Value;
			}
			set
			{
				this.dataItem34Value = value;
			}
		}
		private string DataItem35
		{
			get
			{
				return this.dataItem35Value;
			}
			set
			{
				this.dataItem35Value = value;
			}
		}
		private string DataItem36
		{
			get
			{
				return this.dataItem36Value;
			}
			set
			{
				this.dataItem36Value = value;
			}
		}
		/// <summary>
		/// Like its neighbours, this slot is independent: setting DataItem37 leaves every other
		/// numbered slot unchanged, and no slot depends on another being set first.
		/// </summary>
		private string DataItem37
		{
			get
			{
				return this.dataItem37Value;
			}
			set
			{
				this.dataItem37Value = value;
			}
		}
		private string DataItem38
		{
			get
			{
				return this.dataItem38Value;
			}
			set
			{
				this.dataItem38Value = value;
			}
		}
		private string DataItem39
		{
			get
			{
				return this.dataItem39Value;
			}
			set
			{
				this.dataItem39Value = value;
			}
		}
		private string DataItem40
		{
			get
			{
				return this.dataItem40Value;
			}
			set
			{
				this.dataItem40Value = value;
			}
		}
		private string DataItem41
		{
			get
			{
				return this.dataItem41Value;
			}
			set
			{
				this.dataItem41Value = value;
			}
		}
		private string DataItem42
		{
			get
			{
				return this.dataItem42Value;
			}
			set
			{
				this.dataItem42Value = value;
			}
		}
		private string DataItem43
		{
			get
			{
				return this.dataItem43Value;
			}
			set
			{
				this.dataItem43Value = value;
			}
		}
		/// <summary>
		/// The numbers are matched by hand, so DataItem44 must keep pointing at dataItem44Value;
		/// pairing it with another number's field would make two properties share one value.
		/// </summary>
		private string DataItem44
		{
			get
			{
				return this.dataItem44Value;
			}
			set
			{
				this.dataItem44Value = value;
			}
		}
		private string DataItem45
		{
			get
			{
				return this.dataItem45Value;
			}
			set
			{
				this.dataItem45Value = value;
			}
		}
		private string DataItem46
		{
			get
			{
				return this.dataItem46Value;
			}
			set
			{
				this.dataItem46Value = value;
			}
		}
		private string DataItem47
		{
			get
			{
				return this.dataItem47Value;
			}
			set
			{
				this.dataItem47Value = value;
			}
		}
		private string DataItem48
		{
			get
			{
				return this.dataItem48Value;
			}
			set
			{
				this.dataItem48Value = value;
			}
		}
		private string DataItem49
		{
			get
			{
				return this.dataItem49Value;
			}
			set
			{
				this.dataItem49Value = value;
			}
		}
		/// <summary>
		/// This is the last slot in the 26 to 50 range. Any further slot would need its own
		/// property and backing field in the same pattern.
		/// </summary>
		private string DataItem50
		{
			get
			{
				return this.dataItem50Value;
			}
			set
			{
				this.dataItem50Value = value;
			}
		}
	}
}

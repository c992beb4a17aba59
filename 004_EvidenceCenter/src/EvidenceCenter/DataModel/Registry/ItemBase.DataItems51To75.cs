/*
 * Provides twenty-five private string properties, DataItem51 through DataItem75, on ItemBase, each
 * reading and writing a field with the same number and converting or checking nothing. Because
 * they are private, only code inside ItemBase can reach them, and setting one has the same effect
 * as assigning its field directly.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;

namespace EvidenceCenter.DataModel.Registry
{
	public partial class ItemBase : ArtifactModelBase<ItemBase>, IItemBase, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IDescribedItem
	{
		/// <summary>
		/// The getter returns the stored field as is. The setter stores any value, including null
		/// or an empty string, without trimming, validating or raising any notification. Every
		/// property below repeats this pattern and differs only in its number.
		/// </summary>
		private string DataItem51
		{
			get
			{
				return dataItem51Value;
			}
			set
			{
				// Each write replaces the previous value outright and nothing here keeps the old
				// one, so a caller that needs it must read before setting.
				dataItem51Value = value;
			}
		}

		private string DataItem52
		{
			get
			{
				return dataItem52Value;
			}
			set
			{
				dataItem52Value = value;
			}
		}

		private string DataItem53
		{
			get
			{
				return dataItem53Value;
			}
			set
			{
				dataItem53Value = value;
			}
		}

		private string DataItem54
		{
			get
			{
				return dataItem54Value;
			}
			set
			{
				dataItem54Value = value;
			}
		}

		private string DataItem55
		{
			get
			{
				return dataItem55Value;
			}
			set
			{
				dataItem55Value = value;
			}
		}

		private string DataItem56
		{
			get
			{
				return dataItem56Value;
			}
			set
			{
				dataItem56Value = value;
			}
		}

		private string DataItem57
		{
			get
			{
				return dataItem57Value;
			}
			set
			{
				dataItem57Value = value;
			}
		}

		private string DataItem58
		{
			get
			{
				return dataItem58Value;
			}
			set
			{
				dataItem58Value = value;
			}
		}

		private string DataItem59
		{
			get
			{
				return dataItem59Value;
			}
			set
			{
				dataItem59Value = value;
			}
		}

		private string DataItem60
		{
			get
			{
				return dataItem60Value;
			}
			set
			{
				dataItem60Value = value;
			}
		}

		private string DataItem61
		{
			get
			{
				return dataItem61Value;
			}
			set
			{
				dataItem61Value = value;
			}
		}

		private string DataItem62
		{
			get
			{
				return dataItem62Value;
			}
			set
			{
				dataItem62Value = value;
			}
		}

		/// <summary>
		/// When editing, keep each property's number matched to its field's number, because the
		/// compiler would accept DataItem63 reading dataItem64Value without complaint.
		/// </summary>
		private string DataItem63
		{
			get
			{
				return dataItem63Value;
			}
			set
			{
				dataItem63Value = value;
			}
		}

		private string DataItem64
		{
			get
			{
				return dataItem64Value;
			}
			set
			{
				dataItem64Value = value;
			}
		}

		private string DataItem65
		{
			get
			{
				return dataItem65Value;
			}
			set
			{
				dataItem65Value = value;
			}
		}

		private string DataItem66
		{
			get
			{
				return dataItem66Value;
			}
			set
			{
				dataItem66Value = value;
			}
		}

		private string DataItem67
		{
			get
			{
				return dataItem67Value;
			}
			set
			{
				dataItem67Value = value;
			}
		}

		private string DataItem68
		{
			get
			{
				return dataItem68Value;
			}
			set
			{
				dataItem68Value = value;
			}
		}

		private string DataItem69
		{
			get
			{
				return dataItem69Value;
			}
			set
			{
				dataItem69Value = value;
			}
		}

		private string DataItem70
		{
			get
			{
				return dataItem70Value;
			}
			set
			{
				dataItem70Value = value;
			}
		}

		private string DataItem71
		{
			get
			{
				return dataItem71Value;
			}
			set
			{
				dataItem71Value = value;
			}
		}

		private string DataItem72
		{
			get
			{
				return dataItem72Value;
			}
			set
			{
				dataItem72Value = value;
			}
		}

		private string DataItem73
		{
			get
			{
				return dataItem73Value;
			}
			set
			{
				dataItem73Value = value;
			}
		}

		private string DataItem74
		{
			get
			{
				return dataItem74Value;
			}
			set
			{
				dataItem74Value = value;
			}
		}

		/// <summary>
		/// DataItem75 ends the range and behaves exactly like DataItem51, returning and storing its
		/// own field directly.
		/// </summary>
		private string DataItem75
		{
			get
			{
				return dataItem75Value;
			}
			set
			{
				dataItem75Value = value;
			}
		}
	}
}

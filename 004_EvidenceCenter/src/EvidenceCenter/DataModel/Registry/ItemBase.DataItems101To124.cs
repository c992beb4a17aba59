/*
 * Gives ItemBase private string accessors DataItem101 through DataItem124, each reading and
 * writing one backing field directly with no checks, conversion or change notification. Most map
 * to a field with the matching number in its name. Five store in category2, code2, createdBy,
 * createdOn and comment instead, so they share their value with any other code in the class that
 * uses those fields.
 */
using Fennetor.Core;
using EvidenceCenter.Base.Registry;

namespace EvidenceCenter.DataModel.Registry
{
	/// <summary>
	/// A class that represents registry key.
	/// </summary>
	public partial class ItemBase : ArtifactModelBase<ItemBase>, IItemBase, EvidenceCenter.Base.IProfileItemKeyAbstraction, IOrderedItem, EvidenceCenter.Base.IArtifactRecord2, IRebuildable, IKeyAbstraction, IDescribedItem
	{
		#region Properties
			/// <summary>
			/// Null is stored and returned as given, and a read returns exactly the last value
			/// written. Every accessor below passes values through the same way.
			/// </summary>
			private string DataItem101
		{
			get { return dataItem101Value; }
			set { dataItem101Value = value; }
		}
			private string DataItem102
		{
			get { return dataItem102Value; }
			set { dataItem102Value = value; }
		}
			private string DataItem103
		{
			get { return dataItem103Value; }
			set { dataItem103Value = value; }
		}
			private string DataItem104
		{
			get { return dataItem104Value; }
			set { dataItem104Value = value; }
		}
			private string DataItem105
		{
			get { return dataItem105Value; }
			set { dataItem105Value = value; }
		}
			/// <summary>
			/// Stores in category2 rather than a numbered field, so setting DataItem106 also
			/// changes what category2 holds, and setting category2 changes what DataItem106
			/// returns.
			/// </summary>
			private string DataItem106
		{
			get { return category2; }
			set { category2 = value; }
		}
			private string DataItem107
		{
			get { return dataItem107Value; }
			set { dataItem107Value = value; }
		}
			private string DataItem108
		{
			get { return dataItem108Value; }
			set { dataItem108Value = value; }
		}
			private string DataItem109
		{
			get { return dataItem109Value; }
			set { dataItem109Value = value; }
		}
			private string DataItem110
		{
			get { return dataItem110Value; }
			set { dataItem110Value = value; }
		}
			private string DataItem111
		{
			get { return dataItem111Value; }
			set { dataItem111Value = value; }
		}
			private string DataItem112
		{
			get { return dataItem112Value; }
			set { dataItem112Value = value; }
		}
			/// <summary>
			/// Shares code2: assigning "A" here makes code2 read "A", and assigning code2 directly
			/// changes what DataItem113 returns.
			/// </summary>
			private string DataItem113
		{
			get { return code2; }
			set { code2 = value; }
		}
			private string DataItem114
		{
			get { return dataItem114Value; }
			set { dataItem114Value = value; }
		}
			/// <summary>
			/// DataItem115 and DataItem116 sit over createdBy and createdOn; whatever text is set
			/// is kept as is, with no parsing or formatting.
			/// </summary>
			private string DataItem115
		{
			get { return createdBy; }
			set { createdBy = value; }
		}
			private string DataItem116
		{
			get { return createdOn; }
			set { createdOn = value; }
		}
			private string DataItem117
		{
			get { return dataItem117Value; }
			set { dataItem117Value = value; }
		}
			private string DataItem118
		{
			get { return dataItem118Value; }
			set { dataItem118Value = value; }
		}
			private string DataItem119
		{
			get { return dataItem119Value; }
			set { dataItem119Value = value; }
		}
			private string DataItem120
		{
			get { return dataItem120Value; }
			set { dataItem120Value = value; }
		}
			private string DataItem121
		{
			get { return dataItem121Value; }
			set { dataItem121Value = value; }
		}
			private string DataItem122
		{
			get { return dataItem122Value; }
			set { dataItem122Value = value; }
		}
			private string DataItem123
		{
			get { return dataItem123Value; }
			set { dataItem123Value = value; }
		}
			/// <summary>
			/// Last accessor in the range; it reads and writes comment, so text set here is exactly
			/// what comment holds.
			/// </summary>
			private string DataItem124
		{
			get { return comment; }
			set { comment = value; }
		}
#endregion
	}
}

/*
 * Maps twenty-five private string properties, DataItem76 through DataItem100, onto the fields
 * attributeText01 through attributeText25 in order, so code inside ItemBase can reach those fields
 * by a continuous item number. Each property stores nothing itself; getting or setting it reads or
 * writes the matching field directly.
 */
namespace EvidenceCenter.DataModel.Registry
{
	public partial class ItemBase
	{
		/// <summary>
		/// The field suffix is the item number minus 75, so DataItem76 maps to attributeText01; a
		/// value written here, null included, is the same value later read through attributeText01.
		/// </summary>
		private string DataItem76 { get { return attributeText01; } set { attributeText01 = value; } }
		private string DataItem77 { get { return attributeText02; } set { attributeText02 = value; } }
		private string DataItem78 { get { return attributeText03; } set { attributeText03 = value; } }
		private string DataItem79 { get { return attributeText04; } set { attributeText04 = value; } }
		private string DataItem80 { get { return attributeText05; } set { attributeText05 = value; } }
		private string DataItem81 { get { return attributeText06; } set { attributeText06 = value; } }
		private string DataItem82 { get { return attributeText07; } set { attributeText07 = value; } }
		private string DataItem83 { get { return attributeText08; } set { attributeText08 = value; } }
		private string DataItem84 { get { return attributeText09; } set { attributeText09 = value; } }
		/// <summary>
		/// Suffixes are two-digit and zero-padded: DataItem85 minus 75 gives 10, hence
		/// attributeText10, while DataItem84 gives 09.
		/// </summary>
		private string DataItem85 { get { return attributeText10; } set { attributeText10 = value; } }
		private string DataItem86 { get { return attributeText11; } set { attributeText11 = value; } }
		private string DataItem87 { get { return attributeText12; } set { attributeText12 = value; } }
		private string DataItem88 { get { return attributeText13; } set { attributeText13 = value; } }
		private string DataItem89 { get { return attributeText14; } set { attributeText14 = value; } }
		private string DataItem90 { get { return attributeText15; } set { attributeText15 = value; } }
		private string DataItem91 { get { return attributeText16; } set { attributeText16 = value; } }
		private string DataItem92 { get { return attributeText17; } set { attributeText17 = value; } }
		private string DataItem93 { get { return attributeText18; } set { attributeText18 = value; } }
		private string DataItem94 { get { return attributeText19; } set { attributeText19 = value; } }
		private string DataItem95 { get { return attributeText20; } set { attributeText20 = value; } }
		private string DataItem96 { get { return attributeText21; } set { attributeText21 = value; } }
		private string DataItem97 { get { return attributeText22; } set { attributeText22 = value; } }
		private string DataItem98 { get { return attributeText23; } set { attributeText23 = value; } }
		private string DataItem99 { get { return attributeText24; } set { attributeText24 = value; } }
		/// <summary>
		/// DataItem100 is the last mapping, 100 minus 75 giving attributeText25; being private,
		/// none of these properties is visible outside ItemBase.
		/// </summary>
		private string DataItem100 { get { return attributeText25; } set { attributeText25 = value; } }
	}
}

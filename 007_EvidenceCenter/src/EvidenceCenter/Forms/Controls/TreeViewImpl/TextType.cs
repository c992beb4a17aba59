/*
 * Lists the font weights tree node text can use, from regular to bold.
 */
namespace EvidenceCenter.Forms.Controls.TreeViewImpl
{
	public enum TextType
	{
		Regular,
		Semibold,
		Bold
	}
}

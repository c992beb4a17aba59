/*
 * A checkable text entry tied to a disk identifier. The text, check state and all-items flag go to
 * the base class.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Search
{
	public class SearchPanelCheckableText : CheckableText
	{
		public int DiskId { get; }

		public SearchPanelCheckableText(int diskId, string text, bool? isChecked = false, bool isAllItems = false) : 
			base(text, isChecked, isAllItems)
		{
			DiskId = diskId;
		}
	}
}

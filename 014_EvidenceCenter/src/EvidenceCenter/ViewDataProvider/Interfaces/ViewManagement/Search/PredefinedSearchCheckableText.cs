/*
 * A checkable text entry that also records which predefined search it stands for. The text, the
 * nullable check state and the all-items flag go to the base class.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Search
{
	public class PredefinedSearchCheckableText : CheckableText
	{
		public PredefinedSearchEnum PredefinedSearch { get; }

		public PredefinedSearchCheckableText(PredefinedSearchEnum predefinedSearch, string text, bool? isChecked = false, bool isAllItems = false) : 
			base(text, isChecked, isAllItems)
		{
			PredefinedSearch = predefinedSearch;
		}
	}
}

/*
 * Exposes a selection flag that can be both read and written.
 */
namespace Base.ViewDataProvider.Interfaces.ViewManagement.Selection
{
	public interface ISelectable
	{
		bool IsSelected
		{
			get;
			set;
		}
	}
}

/*
 * Saves properties from a view model and loads them back into it.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.WindowStateSaving
{
	public interface IControlStateHolder
	{
		void SaveProperties(IViewModelBase model);
		void LoadProperties(IViewModelBase model);
	}
}

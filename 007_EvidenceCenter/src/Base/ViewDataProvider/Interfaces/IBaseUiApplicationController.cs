/*
 * Declares the application controller calls for exiting and for reacting when the main view starts
 * initializing.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace Base.ViewDataProvider.Interfaces
{
	public interface IBaseUiApplicationController
	{
		void Exit();
		void OnViewInitializationStarted(IMainView view);
	}
}

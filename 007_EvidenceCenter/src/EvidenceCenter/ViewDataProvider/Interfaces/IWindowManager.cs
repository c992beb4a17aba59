/*
 * Shows a view model either as a dialog with a nullable boolean result or as a window.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces
{
	public interface IWindowManager
	{
		bool? ShowDialog(object vm, object owner = null);
		void ShowWindow(object vm);
	}
}

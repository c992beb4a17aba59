/*
 * A window that exposes its view model.
 */
using System.Windows;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Windows
{
	public interface IWindow
	{
		IViewModelBase GetViewModel { get; }
	}
}

/*
 * Main view contract exposing the parent window for message boxes, whether the view is disposed,
 * an ISynchronizeInvoke for marshalling calls to its thread, and closing with a dialog.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Windows;
using System.ComponentModel;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
	public interface IMainView
	{
		void CloseViewWithDialog();
		IWindow MessageBoxParentWindow { get; }
		bool IsDisposed { get; }
		ISynchronizeInvoke SynchronizeInvoke { get; }
	}
}

/*
 * Code-behind for the root view; its constructor only runs InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using EvidenceCenter.Launcher.ViewModel;

namespace EvidenceCenter.Launcher.View
{
    public partial class RootView
	{
		public RootView()
		{
			InitializeComponent();
		}
	}
}

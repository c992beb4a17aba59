/*
 * Code-behind for the network dongle configuration view; its constructor only runs
 * InitializeComponent to build the declared layout.
 */
using System.Windows.Controls;
using EvidenceCenter.Launcher.ViewModel.LicenseWizard;

namespace EvidenceCenter.Launcher.View.LicenseWizard
{
	public partial class NetworkDongleConfigurationView
	{
		public NetworkDongleConfigurationView()
		{
			InitializeComponent();
		}
	}
}

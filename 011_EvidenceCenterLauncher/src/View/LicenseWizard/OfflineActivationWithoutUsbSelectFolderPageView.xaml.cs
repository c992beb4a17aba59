/*
 * Code-behind for the folder selection page in offline activation without USB; its constructor
 * only initializes the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace EvidenceCenter.Launcher.View.LicenseWizard
{
	public partial class OfflineActivationWithoutUsbSelectFolderPageView
	{
		public OfflineActivationWithoutUsbSelectFolderPageView()
		{
			InitializeComponent();
		}

	}
}

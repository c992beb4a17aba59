using System.Windows.Controls;

namespace EvidenceCenter.Launcher.View.LicenseWizard
{
	/// <summary>
	/// Interaction logic for NetworkLicenseErrorPageView.xaml
	/// </summary>
	public partial class NetworkLicenseErrorPageView
	{
		/// <summary>
		/// Loads the XAML-defined content; must run before any named element is used.
		/// </summary>
		public NetworkLicenseErrorPageView()
		{
			InitializeComponent();
		}
	}
}

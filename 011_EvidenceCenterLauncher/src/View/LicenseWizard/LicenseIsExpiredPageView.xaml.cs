using System.Windows.Controls;

namespace EvidenceCenter.Launcher.View.LicenseWizard
{
	/// <summary>
	/// Interaction logic for LicenseIsExpiredPageView.xaml
	/// </summary>
	public partial class LicenseIsExpiredPageView
	{
		/// <summary>
		/// Loads the XAML-defined content; must run before any named element is used.
		/// </summary>
		public LicenseIsExpiredPageView()
		{
			InitializeComponent();
		}
	}
}

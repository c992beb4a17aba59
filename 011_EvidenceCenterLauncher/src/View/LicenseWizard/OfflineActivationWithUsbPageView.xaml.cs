/*
 * Code-behind for the offline activation page with USB; it only runs InitializeComponent.
 */
using System.Windows.Controls;

namespace EvidenceCenter.Launcher.View.LicenseWizard
{
    public partial class OfflineActivationWithUsbPageView
    {
        public OfflineActivationWithUsbPageView()
        {
            InitializeComponent();
        }
    }
}

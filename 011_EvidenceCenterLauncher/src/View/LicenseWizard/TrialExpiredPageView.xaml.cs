/*
 * Code-behind that only loads the trial-expired wizard page's XAML layout.
 */
using System.Windows.Controls;

namespace EvidenceCenter.Launcher.View.LicenseWizard;

public partial class TrialExpiredPageView : UserControl
{
    public TrialExpiredPageView()
    {
        InitializeComponent();
    }
}

/*
 * Code-behind that only loads the XAML layout for this licence wizard page.
 */
using System.Windows.Controls;

namespace EvidenceCenter.Launcher.View.LicenseWizard;

public partial class WaitForDiskWithFromServerFilePageView : UserControl
{
    public WaitForDiskWithFromServerFilePageView()
    {
        InitializeComponent();
    }
}

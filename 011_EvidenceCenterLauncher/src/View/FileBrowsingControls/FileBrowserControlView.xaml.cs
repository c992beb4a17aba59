/*
 * Code-behind that only loads the file browser control's XAML layout.
 */
using System.Windows.Controls;

namespace EvidenceCenter.Launcher.View.FileBrowsingControls;

public partial class FileBrowserControlView : UserControl
{
    public FileBrowserControlView()
    {
        InitializeComponent();
    }
}

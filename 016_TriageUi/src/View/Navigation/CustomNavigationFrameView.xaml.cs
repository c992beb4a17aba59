/*
 * Code-behind for a navigation frame control whose content is defined in XAML.
 */
using System.Windows.Controls;

namespace Triage.Ui.View.Navigation
{
    /// <summary>
    /// Interaction logic for CustomNavigationFrameView.xaml
    /// </summary>
    public partial class CustomNavigationFrameView : UserControl
    {
        public CustomNavigationFrameView()
        {
            // Loads the XAML markup; without it the control stays empty.
            InitializeComponent();
        }
    }
}

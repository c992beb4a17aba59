/*
 * Code-behind for the triage progress display, whose content comes from XAML.
 */
using System.Windows.Controls;

namespace Triage.Ui.View.Pages.TriageProgress
{
    /// <summary>
    /// Interaction logic for TriageProgressDisplayView.xaml
    /// </summary>
    public partial class TriageProgressDisplayView : UserControl
    {
        public TriageProgressDisplayView()
        {
            // Loads the XAML markup; without it the control stays empty.
            InitializeComponent();
        }
    }
}

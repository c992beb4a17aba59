using System.Windows.Controls;

namespace Triage.Ui.View.Pages
{
    /// <summary>
    /// Interaction logic for ProgressDisplayView.xaml
    /// </summary>
    public partial class ProgressDisplayView : UserControl
    {
        public ProgressDisplayView()
        {
            // Loads the XAML; progress values are bound from the view model.
            InitializeComponent();
        }
    }
}

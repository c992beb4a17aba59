using System.Windows.Controls;

namespace Triage.Ui.View.Pages
{
    /// <summary>
    /// Interaction logic for RamOrNotRamView.xaml
    /// </summary>
    public partial class RamOrNotRamView : UserControl
    {
        public RamOrNotRamView()
        {
            // Loads the XAML; the source choice is held by the view model.
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace Triage.Ui.View
{
    /// <summary>
    /// Interaction logic for MainControlView.xaml
    /// </summary>
    public partial class MainControlView : UserControl
    {
        public MainControlView()
        {
            // Loads the XAML; the view model is attached by the view manager, not here.
            InitializeComponent();
        }
    }
}

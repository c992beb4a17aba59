using System.Windows.Controls;

namespace Triage.Ui.View.Pages
{
    /// <summary>
    /// Interaction logic for HomeView.xaml
    /// </summary>
    public partial class HomeView : UserControl
    {
        public HomeView()
        {
            // Loads the XAML; the home page logic lives in its view model.
            InitializeComponent();
        }
    }
}

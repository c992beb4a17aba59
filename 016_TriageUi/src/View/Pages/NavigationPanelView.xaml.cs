using System.Windows.Controls;

namespace Triage.Ui.View.Pages
{
    /// <summary>
    /// Interaction logic for NavigationPanelView.xaml
    /// </summary>
    public partial class NavigationPanelView : UserControl
    {
        public NavigationPanelView()
        {
            // Loads the XAML; navigation actions come from the bound view model.
            InitializeComponent();
        }
    }
}

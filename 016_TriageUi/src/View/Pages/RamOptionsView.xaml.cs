using System.Windows.Controls;

namespace Triage.Ui.View.Pages
{
    /// <summary>
    /// Interaction logic for RamOptionsView.xaml
    /// </summary>
    public partial class RamOptionsView : UserControl
    {
        public RamOptionsView()
        {
            // Loads the XAML; RAM options are held by the view model.
            InitializeComponent();
        }
    }
}

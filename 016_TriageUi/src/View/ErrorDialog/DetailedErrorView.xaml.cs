using System.Windows.Controls;

namespace Triage.Ui.View.ErrorDialog
{
    /// <summary>
    /// Interaction logic for DetailedErrorView.xaml
    /// </summary>
    public partial class DetailedErrorView : UserControl
    {
        public DetailedErrorView()
        {
            // Loads the XAML; error details come from the bound view model.
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace Triage.Ui.View.Pages
{
    /// <summary>
    /// Interaction logic for SelectSourceView.xaml
    /// </summary>
    public partial class SelectSourceView : UserControl
    {
        public SelectSourceView()
        {
            // Loads the XAML; the source selection is held by the view model.
            InitializeComponent();
        }
    }
}

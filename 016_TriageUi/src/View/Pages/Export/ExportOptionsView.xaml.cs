using System.Windows.Controls;

namespace Triage.Ui.View.Pages.Export
{
    /// <summary>
    /// Interaction logic for ExportOptionsView.xaml
    /// </summary>
    public partial class ExportOptionsView : UserControl
    {
        public ExportOptionsView()
        {
            // Loads the XAML; export settings are held by the view model.
            InitializeComponent();
        }
    }
}

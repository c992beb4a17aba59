using System.Windows.Controls;

namespace Triage.Ui.View.Pages.Export
{
    /// <summary>
    /// Interaction logic for ItemsToExportView.xaml
    /// </summary>
    public partial class ItemsToExportView : UserControl
    {
        public ItemsToExportView()
        {
            // Loads the XAML; the item list is bound from the view model.
            InitializeComponent();
        }
    }
}

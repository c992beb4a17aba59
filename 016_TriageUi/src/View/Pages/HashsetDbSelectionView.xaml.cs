using System.Windows.Controls;

namespace Triage.Ui.View.Pages
{
    /// <summary>
    /// Interaction logic for HashsetDbSelection.xaml
    /// </summary>
    public partial class HashsetDbSelectionView : UserControl
    {
        public HashsetDbSelectionView()
        {
            // Loads the XAML; the bound view model supplies all behaviour.
            InitializeComponent();
        }
    }
}

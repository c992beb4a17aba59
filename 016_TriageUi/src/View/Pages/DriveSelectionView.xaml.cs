using System.Windows.Controls;

namespace Triage.Ui.View.Pages
{
    /// <summary>
    /// Interaction logic for DriveSelectionView.xaml
    /// </summary>
    public partial class DriveSelectionView : UserControl
    {
        public DriveSelectionView()
        {
            // Loads the XAML; this page holds no logic of its own.
            InitializeComponent();
        }
    }
}

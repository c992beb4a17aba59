/*
 * Code-behind for a profile search options page defined in XAML.
 */
using System.Windows.Controls;

namespace Triage.Ui.View.Pages
{
    /// <summary>
    /// Interaction logic for ProfileSearchOptionsView.xaml
    /// </summary>
    public partial class ProfileSearchOptionsView : UserControl
    {
        public ProfileSearchOptionsView()
        {
            // Builds the page's elements and bindings from its markup.
            InitializeComponent();
        }
    }
}

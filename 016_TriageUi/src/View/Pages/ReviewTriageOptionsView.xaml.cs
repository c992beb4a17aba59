/*
 * Code-behind for a page reviewing triage options, laid out in XAML.
 */
using System.Windows.Controls;

namespace Triage.Ui.View.Pages
{
    /// <summary>
    /// Interaction logic for ReviewTriageOptionsView.xaml
    /// </summary>
    public partial class ReviewTriageOptionsView : UserControl
    {
        public ReviewTriageOptionsView()
        {
            // Builds the page's elements and bindings from its markup.
            InitializeComponent();
        }
    }
}

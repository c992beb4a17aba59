using System.Windows;
using System.Windows.Controls;

namespace Base.Ui.WPF.View.MessageBox
{
    /// <summary>
    /// Interaction logic for AdvertisementDialogView.xaml
    /// </summary>
    public partial class AdvertisementDialogView
    {
        /// <summary>
        /// No base type is declared here, so this partial class takes UserControl from its XAML
        /// root.
        /// </summary>
        public AdvertisementDialogView()
        {
        }
    }
}

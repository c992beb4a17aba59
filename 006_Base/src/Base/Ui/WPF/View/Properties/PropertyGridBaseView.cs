namespace Base.Ui.WPF.View.Properties
{
    /// <summary>
    /// Interaction logic for PropertyGridBaseView.xaml
    /// </summary>
    public partial class PropertyGridBaseView
    {
        /// <summary>
        /// The base type is not declared here; the XAML root element makes this a UserControl.
        /// </summary>
        public PropertyGridBaseView()
        {
        }
    }
}

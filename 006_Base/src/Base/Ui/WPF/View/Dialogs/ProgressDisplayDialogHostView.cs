namespace Base.Ui.WPF.View.Dialogs;

/// <summary>
/// Interaction logic for ProgressDisplayDialogHostView.xaml
/// </summary>
public partial class ProgressDisplayDialogHostView
{
    /// <summary>
    /// CommonWindow, the XAML root element, supplies the base type for this partial class.
    /// </summary>
    public ProgressDisplayDialogHostView()
    {
    }
}

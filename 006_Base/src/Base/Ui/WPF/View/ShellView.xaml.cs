using EvidenceCenter.Ui.WPF.View.Windows.Base;

namespace Base.Ui.WPF.View;

/// <summary>
///     Interaction logic for ShellView.xaml
/// </summary>
public partial class ShellView : CommonWindow {
}

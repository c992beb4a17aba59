using System.Windows.Controls;

namespace EvidenceCenter.Ui.WPF.View.UserControls.UIElements.Frames;

/// <summary>
/// Interaction logic for NavigationFrameView.xaml
/// </summary>
public partial class NavigationFrameView : UserControl
{
}

using System.Windows.Controls;

namespace EvidenceCenter.Ui.WPF.View.UserControls.UIElements.Frames;

/// <summary>
/// Interaction logic for CustomNavigationFrameView.xaml
/// </summary>
public partial class CustomNavigationFrameView : UserControl
{
}

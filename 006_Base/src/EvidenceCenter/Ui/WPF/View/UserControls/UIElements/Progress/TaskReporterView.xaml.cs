using System.Windows.Controls;

namespace EvidenceCenter.Ui.WPF.View.UserControls.UIElements.Progress;

/// <summary>
/// Interaction logic for TaskReporterView.xaml
/// </summary>
public partial class TaskReporterView : UserControl
{
}

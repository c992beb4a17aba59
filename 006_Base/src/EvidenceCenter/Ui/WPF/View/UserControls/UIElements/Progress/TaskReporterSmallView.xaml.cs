using System.Windows.Controls;

namespace EvidenceCenter.Ui.WPF.View.UserControls.UIElements.Progress;

/// <summary>
/// Interaction logic for TaskReporterSmallView.xaml
/// </summary>
public partial class TaskReporterSmallView : UserControl
{
}

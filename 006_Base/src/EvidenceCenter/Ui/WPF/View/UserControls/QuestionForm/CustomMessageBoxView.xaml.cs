using EvidenceCenter.Ui.WPF.View.Windows.Base;

namespace EvidenceCenter.Ui.WPF.View.UserControls.QuestionForm;

/// <summary>
/// Interaction logic for CustomMessageBoxView.xaml
/// </summary>
public partial class CustomMessageBoxView : CommonWindow
{
}

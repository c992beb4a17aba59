namespace Base.Ui.WPF.View.Tutorial;

using System.Windows.Controls;

/// <summary>
///     Interaction logic for TutorialPanelView.xaml
/// </summary>
public partial class TutorialPanelView : UserControl {
}

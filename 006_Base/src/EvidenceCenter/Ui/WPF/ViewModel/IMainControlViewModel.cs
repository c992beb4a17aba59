using System.Windows.Input;
using EvidenceCenter.Base.UI.Options;

namespace EvidenceCenter.Ui.WPF.ViewModel
{
    /// <summary>
    /// The content of the main window: it gives the shell its title, its closing command and the
    /// options saved with the window.
    /// </summary>
    public interface IMainControlViewModel : IViewModelBase
    {
        ICommand WindowClosingCommand { get; }
        MainWindowOptions GetMainWindowOptions(BaseWindowOptions options);
    }
}

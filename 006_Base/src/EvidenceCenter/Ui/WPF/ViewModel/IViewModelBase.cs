using Stylet;

namespace EvidenceCenter.Ui.WPF.ViewModel
{
    /// <summary>
    /// A view model that is also a Stylet screen, so its view and display name can be reached.
    /// </summary>
    public interface IViewModelBase : EvidenceCenter.ViewDataProvider.Interfaces.IViewModelBase, IScreen
    {
    }
}

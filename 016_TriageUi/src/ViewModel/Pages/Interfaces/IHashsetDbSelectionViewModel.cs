using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace Triage.Ui.ViewModel.Pages
{
    /// <summary>
    /// Dialog that picks a hash-set database to add to the search options.
    /// </summary>
    public interface IHashsetDbSelectionViewModel : IViewModelBase, IDialogControllable
    {
    }
}

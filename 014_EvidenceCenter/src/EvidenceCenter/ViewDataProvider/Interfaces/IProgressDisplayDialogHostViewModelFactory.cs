/*
 * Factory that creates the progress display dialog host view model.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    public interface IProgressDisplayDialogHostViewModelFactory : IFactory
    {
        IProgressDisplayDialogHostViewModel CreateViewModel();
    }
}

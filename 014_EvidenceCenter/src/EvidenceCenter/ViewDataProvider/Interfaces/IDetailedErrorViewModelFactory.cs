using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    public interface IDetailedErrorViewModelFactory : IFactory
    {
        IDetailedErrorViewModel CreateViewModel();
    }
}

/*
 * Factory contract that hands out the network dongle configuration page view model.
 */
using EvidenceCenter.Launcher.ViewModel.LicenseWizard;

namespace EvidenceCenter.Launcher.ViewModel.Factories
{
    public interface INetworkDongleConfigurationViewModelFactory
    {
        INetworkDongleConfigurationViewModel CreateViewModel();
    }
}

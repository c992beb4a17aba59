/*
 * Network dongle page with a write-only IsOnlyTuning mode switch.
 */
namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    public interface INetworkDongleConfigurationViewModel : ILicenseWizardPage
    {
        bool IsOnlyTuning { set; }
    }
}

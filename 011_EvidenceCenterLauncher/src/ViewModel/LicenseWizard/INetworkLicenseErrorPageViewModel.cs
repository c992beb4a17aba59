/*
 * Network license error page, configured through a write-only IsNoServerConnection flag.
 */
namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    public interface INetworkLicenseErrorPageViewModel : ILicenseWizardPage
    {
        bool IsNoServerConnection { set; }
    }
}

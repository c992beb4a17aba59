/*
 * Offline USB activation page. Both of its members are write-only, so callers set readiness and
 * the activation manager but cannot read them back.
 */
using EvidenceCenter.Launcher.Helpers;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    public interface IOfflineActivationWithUsbPageViewModel : ILicenseWizardPage
    {
        bool IsOfflineActivationWithUsbReady { set; }
        SpActivationManager SpActivationManager { set; }
    }
}

/*
 * Offline activation page for entering a code file. It gets its SpActivationManager through a
 * write-only property.
 */
using EvidenceCenter.Launcher.Helpers;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    internal interface IOfflineActivationWithoutUsbBrowseFileWithCodePageViewModel : ILicenseWizardPage
    {
        SpActivationManager SpActivationManager { set; }
    }
}

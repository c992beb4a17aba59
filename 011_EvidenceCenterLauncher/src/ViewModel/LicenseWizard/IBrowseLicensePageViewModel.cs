/*
 * License browse page. It receives its SpActivationManager through a write-only property, not its
 * constructor.
 */
using EvidenceCenter.Launcher.Helpers;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    internal interface IBrowseLicensePageViewModel : ILicenseWizardPage
    {
        SpActivationManager SpActivationManager { set; }
    }
}

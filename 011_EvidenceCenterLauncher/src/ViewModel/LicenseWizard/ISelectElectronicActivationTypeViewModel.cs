/*
 * Activation type page. Besides taking the manager, it exposes OnOnlineClick so the online choice
 * can be triggered from code.
 */
using EvidenceCenter.Launcher.Helpers;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    internal interface ISelectElectronicActivationTypeViewModel : ILicenseWizardPage
    {
        SpActivationManager SpActivationManager { set; }

        void OnOnlineClick();
    }
}

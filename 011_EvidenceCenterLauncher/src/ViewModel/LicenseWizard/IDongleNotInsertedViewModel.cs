/*
 * Wizard page that is told through a write-only flag whether any dongle is inserted.
 */
namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    public interface IDongleNotInsertedViewModel : ILicenseWizardPage
    {
        bool IsAnyDongleInserted { set; }
    }
}

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    /// <summary>
    /// Offline activation choice: with or without a removable drive.
    /// </summary>
    public interface IOfflineActivationViewModel : ILicenseWizardPage
    {
    }
}

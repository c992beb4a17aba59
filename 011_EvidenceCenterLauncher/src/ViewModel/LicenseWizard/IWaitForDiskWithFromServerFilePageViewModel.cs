namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    /// <summary>
    /// Waits while the request file travels to the server on the removable drive.
    /// </summary>
    public interface IWaitForDiskWithFromServerFilePageViewModel : ILicenseWizardPage
    {
    }
}

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    /// <summary>
    /// Shown for an expired licence.
    /// </summary>
    public interface ILicenseIsExpiredPageViewModel : ILicenseWizardPage
    {
    }
}

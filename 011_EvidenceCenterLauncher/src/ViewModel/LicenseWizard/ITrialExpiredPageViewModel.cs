namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    /// <summary>
    /// Shown when the trial period is over.
    /// </summary>
    public interface ITrialExpiredPageViewModel : ILicenseWizardPage
    {
    }
}

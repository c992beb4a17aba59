namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    /// <summary>
    /// Final page after a successful activation.
    /// </summary>
    public interface ISuccessfullyActivatedLicensePageViewModel : ILicenseWizardPage
    {
    }
}

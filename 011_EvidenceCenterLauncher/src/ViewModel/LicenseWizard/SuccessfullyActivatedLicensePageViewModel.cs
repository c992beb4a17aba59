/*
 * Final wizard page after activation: Next is disabled and the next page type is None.
 */
namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    internal class SuccessfullyActivatedLicensePageViewModel : LicenseWizardPage, ISuccessfullyActivatedLicensePageViewModel
    {
        /// <inheritdoc />
        public bool IsNextEnabled => false;

        /// <inheritdoc />
        public LicensePageType PageType => LicensePageType.SuccessfullyActivatedLicensePage;

        /// <inheritdoc />
        public LicensePageType GetNextPageType()
        {
            return LicensePageType.None;
        }
    }
}

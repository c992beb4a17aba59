/*
 * Shown when the trial has expired. It adds a localized message asking the user to buy a full
 * license and exposes the purchase URL. Next is disabled and GetNextPageType returns this same
 * page, so the wizard cannot move past it.
 */
using EvidenceCenter.Launcher.Helpers;
using Fennetor.Core.License;
using EvidenceCenter.Ui.WPF.Localization;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    internal class TrialExpiredPageViewModel : LicenseWizardPage, ITrialExpiredPageViewModel
    {
        public override string AdditionalInfo => Locale.PropertiesTerms.TrialPeriodIsOverPleasePurchaseFullLicense;

        /// <inheritdoc />
        public bool IsNextEnabled => false;

        /// <inheritdoc />
        public LicensePageType PageType => LicensePageType.TrialIsExpiredPage;

        /// <inheritdoc />
        public string ProductPurchaseUrl => Constants.ProductPurchaseUrl; 

        /// <inheritdoc />
        public LicensePageType GetNextPageType()
        {
            return PageType;
        }
    }
}

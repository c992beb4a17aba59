/*
 * Shows the expired license's customer and expiration date, read from the application-wide
 * features manager when the page first loads, and sends the user to the license browsing page. The
 * Browse Renewed License button raises NextPageNeeded. GetNextPageType always answers with the
 * browse page, because Next stays disabled here.
 */
using System;

using EvidenceCenter.Launcher.FeaturesManager;
using EvidenceCenter.Launcher.Helpers;
using Fennetor.Core.License;
using EvidenceCenter.Ui.WPF.Localization;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    internal class LicenseIsExpiredPageViewModel : LicenseWizardPage, ILicenseIsExpiredPageViewModel
    {
        private string _licensedTo;
        private string _expirationDate;

        #region Public properties

        public string LicensedTo
        {
            get { return _licensedTo; }
            set { SetAndNotify(ref _licensedTo, value); }
        }

        public string ExpirationDate
        {
            get { return _expirationDate; }
            set { SetAndNotify(ref _expirationDate, value); }
        }

        public string ProductPurchaseUrl => Constants.ProductPurchaseUrl;


        #endregion

        #region Non-public methods

        protected override void OnFirstTimeViewLoaded()
        {
            base.OnFirstTimeViewLoaded();

            // With an invalid configuration both fields are left unset.
            if (!ApplicationEnvironment.FeaturesManager.IsConfigurationValid)
            {
                return;
            }

            LicensedTo = ApplicationEnvironment.FeaturesManager.CustomerName;
            var expirationDateTime = ApplicationEnvironment.FeaturesManager.GetFeatureDateTimeValue("LicenseExpiration");
            // A date earlier than DateTime.Now shows the Expired text instead of the formatted
            // date.
            ExpirationDate = expirationDateTime < DateTime.Now ? Locale.PropertiesTerms.Expired : StringHelper.FormatDateWithoutTime(expirationDateTime);
        }

        #endregion

        #region Interface implementation

        public void OnBrowseRenewedLicenseClicked()
        {
            CallNextPageNeeded();
        }

        public override string AdditionalInfo => Locale.MenuItems.LicenseExpiredAdditionalInfo;

        #endregion

        #region ILicenseWizardPage implementation

        public bool IsNextEnabled => false;

        public LicensePageType PageType => LicensePageType.LicenseIsExpiredPage;

        public LicensePageType GetNextPageType()
        {
            return LicensePageType.BrowseLicensePage;
        }

        #endregion
    }
}

/*
 * Handles the wizard page shown when the licensing dongle is missing or does not match the
 * license. Both buttons raise NextPageNeeded, and the _isRetry flag tells GetNextPageType which
 * button was pressed. A retry refreshes the licensing status and counts the attempt in the
 * application-wide counter, while Another License goes back to browsing.
 */
using System;
using System.Text;

using EvidenceCenter.Launcher.FeaturesManager;
using EvidenceCenter.Ui.WPF.Localization;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    public class DongleNotInsertedViewModel : LicenseWizardPage, IDongleNotInsertedViewModel
    {
        #region Private Fields

        private bool _isAnyDongleInserted;
        /// <summary>
        /// Set only by Try Again and cleared as soon as GetNextPageType reads it, so a later
        /// Another License click is not taken as a retry.
        /// </summary>
        private bool _isRetry;

        #endregion

        #region Public Properties

        public bool IsAnyDongleInserted
        {
            get { return _isAnyDongleInserted; }
            set { SetAndNotify(ref _isAnyDongleInserted, value); }
        }


        #endregion

        #region Methods

        public void OnTryAgainClicked()
        {
            _isRetry = true;
            CallNextPageNeeded();
        }

        public void OnAnotherLicenseClicked()
        {
            CallNextPageNeeded();
        }

        #endregion

        #region ILicenseWizardPage implementation

        public override string AdditionalInfo
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                if (IsAnyDongleInserted)
                {
                    // Found dongle IDs are listed only when some dongle is inserted; the line with
                    // the IDs the license is valid for is always added.
                    builder.Append(Locale.LicenseWizard.InsertedDongleIdIs).Append(" ").Append(String.Join(", ", ApplicationEnvironment.LicenseInformation.AllFoundLicenses)).Append("\n");
                }

                builder.Append(Locale.LicenseWizard.YourLicenseIsValidForDongleId).Append(" ").Append(String.Join(", ", ApplicationEnvironment.FeaturesManager.HardwareIds));

                return builder.ToString();
            }
        }

        public override bool IsTroubleshootLinkVisible => true;

        /// <summary>
        /// Navigation on this page happens only through its two buttons.
        /// </summary>
        public bool IsNextEnabled => false;

        public LicensePageType PageType => IsAnyDongleInserted ? LicensePageType.WrongDongleIsInsertedPage : LicensePageType.DongleIsNotInsertedPage;

        public LicensePageType GetNextPageType()
        {
            if (_isRetry)
            {
                _isRetry = false;

                var licensingStatus = ApplicationEnvironment.LicenseInformation.Refresh();
                ApplicationEnvironment.CurrentNumberOfActivationTries++;

                if (licensingStatus == Protection.LicensingStatus.Valid)
                {
                    return LicensePageType.RunApplicationAndExitLicenseWizard;
                }

                // The counter lives in ApplicationEnvironment, so it spans page instances. A
                // failed retry that raises it from 3 to 4 exits the wizard, while lower counts
                // stay on the current page type.
                return ApplicationEnvironment.CurrentNumberOfActivationTries > 3 ? LicensePageType.ExitLicenseWizard : PageType;
            }

            return LicensePageType.BrowseLicensePage;
        }

        #endregion
    }
}

/*
 * Error page for network-license failures. It offers three choices: retry the license check, tune
 * the server address, or browse for another license. Each click records the choice and raises
 * NextPageNeeded, and GetNextPageType then either re-checks licensing or returns the recorded
 * page. IsNoServerConnection decides which of two page types an instance reports.
 */
using EvidenceCenter.Launcher.FeaturesManager;
using EvidenceCenter.Launcher.Protection;
using EvidenceCenter.Ui.WPF.Localization;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    public class NetworkLicenseErrorPageViewModel : LicenseWizardPage, INetworkLicenseErrorPageViewModel
    {
        private bool _isNoServerConnection;
        public bool IsNoServerConnection
        {
            get => _isNoServerConnection;
            set => SetAndNotify(ref _isNoServerConnection, value);
        }

        private bool _isRetry;

        /// <summary>
        /// Only sets a flag; the actual refresh happens when the wizard calls GetNextPageType.
        /// </summary>
        public void OnTryAgainClicked()
        {
            _isRetry = true;
            CallNextPageNeeded();
        }

        private LicensePageType _nextPageType;
        public void OnTuneServerAddressClicked()
        {
            _nextPageType = LicensePageType.TuneServerAddressPage;
            CallNextPageNeeded();
        }
        public void OnAnotherLicenseClicked()
        {
            _nextPageType = LicensePageType.BrowseLicensePage;
            CallNextPageNeeded();
        }

        public override string LoadingTitle => Ui.WPF.Localization.Locale.PropertiesTerms.WaitingForServerResponse;

        public override bool IsTroubleshootLinkVisible => true;

        public bool IsNextEnabled => false;

        public LicensePageType PageType => IsNoServerConnection
            ? LicensePageType.NoNetworkDongleOrNoServerConnectionPage
            : LicensePageType.NoMoreLicensesAvailablePage;

        /// <summary>
        /// A retry takes priority over a stored choice. Its flag is cleared first, so a later call
        /// without a new retry click returns _nextPageType.
        /// </summary>
        public LicensePageType GetNextPageType()
        {
            if (_isRetry)
            {
                _isRetry = false;
                var licensingStatus = ApplicationEnvironment.LicenseInformation.Refresh();
                // The counter lives on ApplicationEnvironment, so tries add up across every page
                // that increments it, not just this instance.
                ApplicationEnvironment.CurrentNumberOfActivationTries++;
                switch (licensingStatus)
                {
                    case LicensingStatus.NoError:
                        return LicensePageType.RunApplicationAndExitLicenseWizard;
                    case LicensingStatus.CannotListAttachedLicenses:
                        return LicensePageType.ExitLicenseWizard;
                    default:
                        // With the counter above 3, for example at 4 after this increment, a
                        // failed refresh ends the wizard. Otherwise the page returns its own type,
                        // which keeps it showing and lets the wizard display any
                        // CurrentActivationError.
                        if (ApplicationEnvironment.CurrentNumberOfActivationTries > 3)
                        {
                            return LicensePageType.ExitLicenseWizard;
                        }
                        return PageType;
                }
            }

            // Holds the last tune or another-license choice; a retry does not change it.
            return _nextPageType;
        }
    }
}

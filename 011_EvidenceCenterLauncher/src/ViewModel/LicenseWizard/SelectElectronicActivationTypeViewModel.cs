/*
 * Lets the user choose online or offline activation with two buttons. Each button records the
 * choice and asks the wizard for the next page itself, which is why the Next button stays
 * disabled. GetNextPageType creates the license activator on first use. The offline choice goes to
 * the offline activation page. The online choice tries automatic activation and turns the result
 * code into an error type and description.
 */
using EvidenceCenter.Launcher.Helpers;
using EvidenceCenter.Launcher.Protection;
using EvidenceCenter.Ui.WPF.Localization;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    internal class SelectElectronicActivationTypeViewModel : LicenseWizardPage, ISelectElectronicActivationTypeViewModel
    {
        private bool _isOffline;

        public void OnOfflineClick()
        {
            _isOffline = true;
            CallNextPageNeeded();
        }

        public void OnOnlineClick()
        {
            _isOffline = false;
            CallNextPageNeeded();
        }

        /// <inheritdoc />
        public SpActivationManager SpActivationManager { get; set; }

        /// <inheritdoc />
        public bool IsNextEnabled => false;

        /// <inheritdoc />
        public LicensePageType PageType => LicensePageType.SelectElectronicActivationTypePage;

        /// <inheritdoc />
        public LicensePageType GetNextPageType()
        {
            if (SpActivationManager.SpLicenseActivator == null)
            {
                // Created lazily, so a previously assigned activator is reused.
                SpActivationManager.SpLicenseActivator = new SpLicenseActivator();
            }

            if (_isOffline)
            {
                return LicensePageType.OfflineActivationPage;
            }

            // Try to activate online by default
            var activationResult = SpActivationManager.SpLicenseActivator.ActivateAuto();
            var result = SpActivationManager.ProcessErrorCode(activationResult, out var errorDescription);

            if (result == ActivationErrorType.Success)
            {
                return LicensePageType.SuccessfullyActivatedLicensePage;
            }

            // For the two errors that suggest the server cannot be reached, the offline activation
            // prompt is appended after a blank line.
            if (IsOfflineActivationWorth(result))
            {
                errorDescription = errorDescription + System.Environment.NewLine + System.Environment.NewLine + Locale.LicenseWizard.OfflineActivationPrompt;
            }

            CurrentActivationError = new Error(result, errorDescription);
            return PageType;
        }

        /// <summary>
        /// True only for ActivationServerIsNotReachable and ActivationQueryFailure.
        /// </summary>
        private static bool IsOfflineActivationWorth(ActivationErrorType errorType)
        {
            return errorType == ActivationErrorType.ActivationServerIsNotReachable || errorType == ActivationErrorType.ActivationQueryFailure;
        }
    }
}

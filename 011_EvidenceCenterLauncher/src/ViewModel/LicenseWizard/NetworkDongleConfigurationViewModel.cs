/*
 * Page for entering a network license server address. One class serves two wizard pages, with
 * IsOnlyTuning choosing between NetworkDongleConfigurationPage and TuneServerAddressPage. The Next
 * button follows whether the address is empty.
 */
using EvidenceCenter.Ui.WPF.Localization;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    public class NetworkDongleConfigurationViewModel : LicenseWizardPage, INetworkDongleConfigurationViewModel
    {
        public bool IsOnlyTuning { get; set; }

        public string LinkPath => Fennetor.Core.License.Constants.NetworkLicenseActivationUrl;

        private string _licenseServer;

        public string LicenseServer
        {
            get => _licenseServer;
            // The Next state is reported before the value is stored; it is enabled for any
            // non-empty string, including whitespace only.
            set
            {
                NextButtonStateChanged(!string.IsNullOrEmpty(value));
                SetAndNotify(ref _licenseServer, value);
            }
        }

        protected override void OnFirstTimeViewLoaded()
        {
            base.OnFirstTimeViewLoaded();

            if (!IsOnlyTuning)
            {
                return;
            }

            // In tuning mode the field is cleared directly, bypassing the setter, so neither a
            // change notification nor a Next-state report is raised.
            _licenseServer = string.Empty;
        }

        public override string LoadingTitle => Ui.WPF.Localization.Locale.PropertiesTerms.WaitingForServerResponse;

        public bool IsNextEnabled => !string.IsNullOrEmpty(LicenseServer);

        public LicensePageType PageType => IsOnlyTuning
            ? LicensePageType.TuneServerAddressPage
            : LicensePageType.NetworkDongleConfigurationPage;

        /// <summary>
        /// None has no entry in LicenseWizardViewModel's page table, so the wizard stays on this
        /// page when asked to move on.
        /// </summary>
        public LicensePageType GetNextPageType()
        {
            return LicensePageType.None;
        }
    }
}

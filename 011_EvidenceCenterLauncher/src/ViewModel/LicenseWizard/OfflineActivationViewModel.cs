/*
 * Offline activation page with two buttons. They record whether the user has removable media and
 * then ask the wizard to move on. GetNextPageType returns that choice, either the USB page or the
 * select-folder page, and IsNextEnabled is false.
 */
namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    internal class OfflineActivationViewModel : LicenseWizardPage, IOfflineActivationViewModel
    {
        private LicensePageType _nextPageType;
        public void OnIHaveRemovableClick()
        {
            _nextPageType = LicensePageType.OfflineActivationWithUsbPage;
            CallNextPageNeeded();
        }

        public void OnIDontHaveRemovableClick()
        {
            _nextPageType = LicensePageType.OfflineActivationWithoutUsbSelectFolderPage;
            CallNextPageNeeded();
        }

        public bool IsNextEnabled => false;

        public LicensePageType PageType => LicensePageType.OfflineActivationPage;

        public LicensePageType GetNextPageType()
        {
            return _nextPageType;
        }
    }
}

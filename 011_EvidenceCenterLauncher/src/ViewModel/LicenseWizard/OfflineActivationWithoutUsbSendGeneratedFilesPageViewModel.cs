/*
 * Shows the path of the generated request file along with the support contact, so the user can
 * send the file. It offers buttons to show the file in Explorer and to copy its path.
 * IsPathSelected turns true after a copy and false when the path box loses focus. Next is always
 * enabled and leads to the page for browsing to the response file.
 */
using EvidenceCenter.Launcher.Helpers;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    internal class OfflineActivationWithoutUsbSendGeneratedFilesPageViewModel : LicenseWizardPage, IOfflineActivationWithoutUsbSendGeneratedFilesPageViewModel
    {
        private string _pathToGeneratedToServerFile;
        private bool _isPathSelected;
        private SpActivationManager _spActivationManager;

        public string PathToGeneratedToServerFile
        {
            get => _pathToGeneratedToServerFile;
            set => SetAndNotify(ref _pathToGeneratedToServerFile, value);
        }

        public bool IsPathSelected
        {
            get => _isPathSelected;
            set => SetAndNotify(ref _isPathSelected, value);
        }

        public string CompanySupportMail => "support@product-vendor.example";

        public string MailToCompanySupportMail => "mailto:support@product-vendor.example";

        public SpActivationManager SpActivationManager
        {
            get { return _spActivationManager; }
            // The path is read from the manager as soon as it is assigned, so a null manager must
            // not be assigned.
            set
            {
                _spActivationManager = value;
                PathToGeneratedToServerFile = _spActivationManager.GeneratedToServerFilePath;
            }
        }

        protected override void OnActivate()
        {
            // Re-read on each activation, because the file may be generated after the manager was
            // assigned.
            PathToGeneratedToServerFile = SpActivationManager.GeneratedToServerFilePath;
        }

        public void OnPathLostFocus()
        {
            IsPathSelected = false;
        }

        public void OnShowInFolderClicked()
        {
            // Both button handlers do nothing while no file path is known.
            if (string.IsNullOrEmpty(PathToGeneratedToServerFile))
            {
                return;
            }

            ProcessStartHelper.SelectFileInExplorer(PathToGeneratedToServerFile);
        }

        public void OnCopyPathClicked()
        {
            if (string.IsNullOrEmpty(PathToGeneratedToServerFile))
            {
                return;
            }

            Helpers.ClipboardHelper.SetTextSafe(PathToGeneratedToServerFile);
            // Set only after the clipboard call; OnPathLostFocus clears it again.
            IsPathSelected = true;
        }

        /// <inheritdoc />
        public bool IsNextEnabled => true;

        /// <inheritdoc />
        public LicensePageType PageType => LicensePageType.OfflineActivationWithoutUsbSendGeneratedFilesPage;

        /// <inheritdoc />
        public LicensePageType GetNextPageType()
        {
            return LicensePageType.OfflineActivationWithoutUsbBrowseFileWithCodePage;
        }
    }
}

/*
 * Lets the user choose an existing folder in which the activation request file is generated. Each
 * path change pushes the browser's validity to the Next button, while IsNextEnabled checks only
 * that the path is non-empty. On success the wizard moves to the page for sending the generated
 * file; otherwise the error is stored and the page stays.
 */
using EvidenceCenter.Launcher.Helpers;
using EvidenceCenter.Launcher.ViewModel.FileBrowsingControls;
using EvidenceCenter.Launcher.ViewModel.Factories;
using EvidenceCenter.Ui.WPF.Localization;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    internal class OfflineActivationWithoutUsbSelectFolderPageViewModel : LicenseWizardPage, IOfflineActivationWithoutUsbSelectFolderPageViewModel
    {
        public IFileBrowserControlViewModel FolderSelector { get; }

        public OfflineActivationWithoutUsbSelectFolderPageViewModel(IFileBrowserControlViewModelFactory fileBrowserControlViewModelFactory)
        {
            FolderSelector = fileBrowserControlViewModelFactory.CreateFolderBrowserViewModel(string.Empty, () => Locale.PropertiesTerms.SelectFolder, null, false, true, true);
            FolderSelector.ValidationType = FileBrowserType.FolderMustExist;
            FolderSelector.SetOnSelectedPathChanged(() =>
            {
                NextButtonStateChanged(FolderSelector.IsValid);
            });
        }


        /// <inheritdoc />
        public SpActivationManager SpActivationManager { get; set; }

        /// <inheritdoc />
        public bool IsNextEnabled
        {
            get
            {
                return !string.IsNullOrEmpty(FolderSelector.SelectedPath);
            }
        }

        /// <inheritdoc />
        public LicensePageType PageType
        {
            get
            {
                return LicensePageType.OfflineActivationWithoutUsbSelectFolderPage;
            }
        }

        /// <inheritdoc />
        public LicensePageType GetNextPageType()
        {
            // The file is generated only when Next is pressed. GeneratedToServerFilePath on the
            // manager is what the following page then shows.
            var result = SpActivationManager.GenerateToServerFile(FolderSelector.SelectedPath, out var errorDescription);
            if (result == ActivationErrorType.Success)
            {
                return LicensePageType.OfflineActivationWithoutUsbSendGeneratedFilesPage;
            }

            CurrentActivationError = new Error(result, errorDescription);
            return PageType;
        }

        public void FocusFolderSelector()
        {
            FolderSelector.Focus();
        }

    }
}

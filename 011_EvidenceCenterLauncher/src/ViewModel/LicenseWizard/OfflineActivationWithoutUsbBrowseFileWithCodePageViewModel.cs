/*
 * Lets the user choose the response file from the activation server and activates with it. The
 * browser requires an existing file, and every path change pushes the browser's validity to the
 * Next button, while IsNextEnabled checks only that the path is non-empty. On success the wizard
 * moves to the success page; otherwise the error is stored and the page stays.
 */
using EvidenceCenter.Launcher.Helpers;
using EvidenceCenter.Launcher.ViewModel.FileBrowsingControls;
using EvidenceCenter.Launcher.ViewModel.Factories;
using EvidenceCenter.Ui.WPF.Localization;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    internal class OfflineActivationWithoutUsbBrowseFileWithCodePageViewModel : LicenseWizardPage, IOfflineActivationWithoutUsbBrowseFileWithCodePageViewModel
    {
        public IFileBrowserControlViewModel FileSelector { get; }

        public OfflineActivationWithoutUsbBrowseFileWithCodePageViewModel(IFileBrowserControlViewModelFactory fileBrowserControlViewModelFactory)
        {
            FileSelector = fileBrowserControlViewModelFactory.CreateFileBrowserViewModel(false, string.Empty, string.Empty, () => Locale.PropertiesTerms.FromserverActivationFileExtensionHint, string.Empty, false, true, true);
            FileSelector.ValidationType = FileBrowserType.FileMustExist;
            FileSelector.SetOnSelectedPathChanged(() =>
            {
                // Runs on each path change, so Next follows the current validity of the path.
                NextButtonStateChanged(FileSelector.IsValid);
            });
        }


        public SpActivationManager SpActivationManager
        {
            get; set;
        }

        /// <inheritdoc />
        public bool IsNextEnabled
        {
            get
            {
                return !string.IsNullOrEmpty(FileSelector.SelectedPath);
            }
        }

        /// <inheritdoc />
        public LicensePageType PageType
        {
            get
            {
                return LicensePageType.OfflineActivationWithoutUsbBrowseFileWithCodePage;
            }
        }

        /// <inheritdoc />
        public LicensePageType GetNextPageType()
        {
            // Activation errors do not throw here. They come back as an error type plus a
            // description, which the wizard shows through CurrentActivationError.
            var result = SpActivationManager.ActivateByFromServerFile(FileSelector.SelectedPath, out var errorDescription);
            if (result == ActivationErrorType.Success)
            {
                return LicensePageType.SuccessfullyActivatedLicensePage;
            }

            CurrentActivationError = new Error(result, errorDescription);
            return PageType;
        }

        public void FocusFolderSelector()
        {
            FileSelector.Focus();
        }
    }
}

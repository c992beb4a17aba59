/*
 * Lets the user pick a license file in the license wizard, loads it into a features manager, shows
 * who it is licensed to and when it expires, and decides which wizard page comes next. Each change
 * of the selected path runs OnPathChanged, which builds a fresh manager from the file and updates
 * the info panel and the Next button. On first display the page instead uses the application-wide
 * manager and preselects its license file. GetNextPageType then installs the selected file,
 * rebuilds the application-wide licensing state and branches on the features the selected license
 * declares. The _featuresManager field is shared by all these steps and must be set before
 * GetNextPageType runs.
 */
using System;
using System.IO;

using EvidenceCenter.Launcher.FeaturesManager;
using EvidenceCenter.Launcher.Helpers;
using EvidenceCenter.Launcher.ViewModel.FileBrowsingControls;
using EvidenceCenter.Ui.WPF.Localization;
using EvidenceCenter.Launcher.Protection;
using EvidenceCenter.Launcher.Licensing;

using Information = EvidenceCenter.Launcher.Licensing.Information;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    public class BrowseLicensePageViewModel : LicenseWizardPage, IBrowseLicensePageViewModel
    {
        #region Private fields

        private bool _isLicenseInfoVisible;
        private string _licensedTo;
        private string _expirationDate;
        /// <summary>
        /// Manager for the license currently shown. It is replaced on each accepted path change, or
        /// set to the application-wide manager on first load, and stays null until one of those
        /// runs.
        /// </summary>
        private FeaturesManager.FeaturesManager _featuresManager;

        #endregion

        #region Public properties

        /// <summary>
        /// Must be assigned before GetNextPageType reaches the electronic activation branch, which
        /// writes a new activator into it.
        /// </summary>
        public SpActivationManager SpActivationManager { get; set; }

        public bool IsLicenseInfoVisible
        {
            get { return _isLicenseInfoVisible; }
            set { SetAndNotify(ref _isLicenseInfoVisible, value); }
        }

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

        public IFileBrowserControlViewModel LicenseFileSelector { get; }

        #endregion

        #region Constructors

        public BrowseLicensePageViewModel(IFileBrowserControlViewModel fileBrowserControlViewModel)
        {
            LicenseFileSelector = fileBrowserControlViewModel;
            LicenseFileSelector.IsFolder = false;
            LicenseFileSelector.SaveDialog = false;
            LicenseFileSelector.PathFilter = string.Format(Locale.PropertiesTerms.FeaturesXmlFileFilter, "", "");
            // Existence validation feeds IsValid, which OnPathChanged checks before it loads
            // anything.
            LicenseFileSelector.ValidationType = FileBrowserType.FileMustExist;
            // Every change of the selected path is routed to OnPathChanged.
            LicenseFileSelector.SetOnSelectedPathChanged(OnPathChanged);
            LicenseFileSelector.IgnoreLostFocus = true;
        }

        #endregion

        #region Non-public methods

        private void OnPathChanged()
        {
            string path = LicenseFileSelector.SelectedPath;

            // Rejects an empty path, a path the selector marks invalid, or a path not ending in
            // .xml or .zip in any letter case. For example, C:\Lic\Key.ZIP passes and key.txt is
            // rejected. A rejected path hides the license info and disables Next without touching
            // _featuresManager.
            if (string.IsNullOrEmpty(path) || !LicenseFileSelector.IsValid || !(path.EndsWith(".xml", StringComparison.InvariantCultureIgnoreCase) || path.EndsWith(".zip", StringComparison.InvariantCultureIgnoreCase)))
            {
                IsLicenseInfoVisible = false;
                
                NextButtonStateChanged(false);
                
                return;
            }

            // A new manager is built for every accepted path. The info panel is refreshed before
            // the error checks, so for an invalid file the panel is already hidden and Next
            // already disabled when the message box appears.
            _featuresManager = new FeaturesManager.FeaturesManager(LicenseFileSelector.SelectedPath);
            SetLicenseInfoIfPossible();

            // An unpacking failure is reported ahead of an invalid configuration, so at most one
            // message box is shown per path change.
            if (_featuresManager.IsFailedToUnpackLicense)
            {
                MessageBoxHelper.ShowErrorMessageBox(Locale.PropertiesTerms.CantUnpackLicense, Locale.PropertiesTerms.LicenseIsInvalid);
                return;
            }

            if (!_featuresManager.IsConfigurationValid)
            {
                MessageBoxHelper.ShowErrorMessageBox(Locale.PropertiesTerms.FeaturesConfigIsInvalid, Locale.PropertiesTerms.LicenseIsInvalid);
                return;
            }
        }

        #endregion

        #region Non-public methods

        protected override void OnFirstTimeViewLoaded()
        {
            base.OnFirstTimeViewLoaded();

            // A path that is already selected is kept, and the application-wide manager is not
            // used.
            if (!string.IsNullOrEmpty(LicenseFileSelector.SelectedPath))
            {
                return;
            }

            _featuresManager = ApplicationEnvironment.FeaturesManager;

            // If we have configured app, set previous license file from app folder.
            var previousLicenseFilePath = _featuresManager.FeatureFilePath;
            // Trial feature files are not preselected. Otherwise the file with the same name in
            // the application folder is chosen, with forward slashes turned into backslashes.
            if (!string.IsNullOrEmpty(previousLicenseFilePath) && !ApplicationEnvironment.FeaturesManager.IsTrialFeatureFile)
            {
                string licenseFilePath = FileHelper.GetFileNameInAppFolder(Path.GetFileName(previousLicenseFilePath));
                LicenseFileSelector.SelectedPath = licenseFilePath.Replace("/", "\\");
                SetLicenseInfoIfPossible();
            }

            // A mismatch between license type and build type is only reported here;
            // GetNextPageType is where it keeps the wizard on this page.
            var invalidActivationError = _featuresManager.CheckLicenseTypeToBuildType();
            if (invalidActivationError != ActivationErrorType.NoErrors)
            {
                MessageBoxHelper.ShowErrorMessageBox(new Error(invalidActivationError));
            }
        }

        private void SetLicenseInfoIfPossible()
        {
            // A valid but expired license still shows its customer and info, but Next is disabled.
            // For example, an expiration earlier than DateTime.Now shows the Expired text instead
            // of a date.
            if (_featuresManager.IsConfigurationValid)
            {
                LicensedTo = _featuresManager.CustomerName;
                var expirationDateTime = _featuresManager.GetFeatureDateTimeValue("LicenseExpiration");

                if (expirationDateTime < DateTime.Now)
                {
                    ExpirationDate = Locale.PropertiesTerms.Expired;
                    NextButtonStateChanged(false);
                }
                else
                {
                    ExpirationDate = StringHelper.FormatDateWithoutTime(expirationDateTime);
                    NextButtonStateChanged(true);
                }

                IsLicenseInfoVisible = true;
                return;
            }

            // An invalid configuration hides the info panel and disables Next.
            IsLicenseInfoVisible = false;
            NextButtonStateChanged(false);
        }

        public override string AdditionalInfo => Locale.LicenseWizard.UpdatedLicenseHint;

        #endregion

        #region Implementation of ILicenseWizardPage

        /// <summary>
        /// Depends only on whether a manager exists and its configuration is valid; expiry affects
        /// the Next button only through the events raised in SetLicenseInfoIfPossible.
        /// </summary>
        public bool IsNextEnabled => _featuresManager != null && _featuresManager.IsConfigurationValid;

        public LicensePageType PageType => LicensePageType.BrowseLicensePage;

        public LicensePageType GetNextPageType()
        {
            // Returning PageType keeps the wizard on this page, with CurrentActivationError
            // describing why.
            var activationError = _featuresManager.CheckLicenseTypeToBuildType();
            if (activationError != ActivationErrorType.NoErrors)
            {
                CurrentActivationError = new Error(activationError);
                return PageType;
            }

            // The selected file is installed only after the type check passes. If the copy fails,
            // the error message names the executable folder.
            if (!LicenseWizardHelper.SetNewLicenseFile(LicenseFileSelector.SelectedPath))
            {
                CurrentActivationError = new Error(ActivationErrorType.ErrorOccurred, string.Format(Locale.PropertiesTerms.ErrorDuringCopingLicenseFile, FileHelper.ApplicationExecutableFolder));
                return PageType;
            }

            // The application-wide manager and license information are rebuilt after the copy,
            // once the new file is in place. The feature checks below still use the manager of the
            // selected file.
            ApplicationEnvironment.FeaturesManager = new FeaturesManager.FeaturesManager();
            ApplicationEnvironment.LicenseInformation = Information.GetInformation(ApplicationEnvironment.FeaturesManager);

            // First we check specific licenses
            if (_featuresManager.HasFeature("NetworkLicense"))
            {
                return LicensePageType.NetworkDongleConfigurationPage;
            }

            // When a file declares both features, the network license is used, because it is
            // tested first.
            if (_featuresManager.HasFeature("UsbKey"))
            {
                // A Valid status goes to the success page, InvalidDongle goes to the wrong-dongle
                // page, and every other status goes to the dongle-not-inserted page.
                var licensingStatus = ApplicationEnvironment.LicenseInformation.Refresh();
                if (licensingStatus == LicensingStatus.Valid)
                {
                    return LicensePageType.SuccessfullyActivatedLicensePage;
                }

                return LicensingStatus.InvalidDongle == licensingStatus ? LicensePageType.WrongDongleIsInsertedPage : LicensePageType.DongleIsNotInsertedPage;
            }

            // Licenses with neither feature go to electronic activation, each time with a fresh
            // activator.
            SpActivationManager.SpLicenseActivator = new SpLicenseActivator();


            return LicensePageType.SelectElectronicActivationTypePage;
        }

        #endregion

        #region Interface implementation

        public void FocusFolderSelector()
        {
            LicenseFileSelector.Focus();
        }

        #endregion
    }
}

/*
 * Drives a multi-page license wizard. A licensing status picks the first page, and each page then
 * names its successor through GetNextPageType. This view model swaps the pages, sets the
 * Back/Next/Exit/Finish flags and the step title, and remembers where each page was reached from
 * so Back can return. Page instances come from the constructor or from factories; several
 * factories are called twice to get two differently flagged instances. When the view first loads,
 * a single SpActivationManager is given to the activation pages, and the type-to-page table that
 * OnNext navigates by is built. Page events toggle the Next button or trigger OnNext, and Finish
 * or Exit end the wizard through LicenseWizardDialogFinished.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using EvidenceCenter.Launcher.FeaturesManager;
using EvidenceCenter.Launcher.Helpers;
using EvidenceCenter.Launcher.Protection;
using EvidenceCenter.Launcher.ViewModel.Factories;
using EvidenceCenter.Launcher.ViewModel.Progress;
using EvidenceCenter.Ui.WPF.Localization;
using Stylet;
using Constants = Fennetor.Core.License.Constants;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    /// <summary>
    /// Pages talk to this class only through ILicenseWizardPage members: PageType, GetNextPageType,
    /// PreviousPage, IsNextEnabled, LoadingTitle, CurrentActivationError, Activate/Deactivate and
    /// the NextEnabled, NextDisabled and NextPageNeeded events.
    /// </summary>
    internal class LicenseWizardViewModel : SimpleViewModelBase, ILicenseWizardViewModel
    {
        /// <summary>
        /// Filled once in OnFirstTimeViewLoaded and null before that. OnNext checks for null, and a
        /// type with no key here, such as None, leaves the current page showing.
        /// </summary>
        private Dictionary<LicensePageType, ILicenseWizardPage> _typeToPage;
        private bool _isBackBtVisible;
        private bool _isNextBtVisible;
        private bool _isFinishBtVisible;
        private bool _isExitBtVisible;
        private bool _isNextBtEnabled;
        private bool _isOpenedFromBec;

        private readonly IOfflineActivationWithoutUsbBrowseFileWithCodePageViewModel _withoutUsbBrowseFileWithCodePage;
        private readonly ISelectElectronicActivationTypeViewModel _selectElectronicActivationType;
        private readonly IOfflineActivationViewModel _offlineActivation;
        private readonly ISuccessfullyActivatedLicensePageViewModel _successfullyActivatedLicensePage;
        private readonly INetworkDongleConfigurationViewModel _networkDongleConfigurationPage;
        private readonly INetworkDongleConfigurationViewModel _networkDongleTunePage;
        private readonly IOfflineActivationWithUsbPageViewModel _offlineActivationWithUsb;
        private readonly IWaitForDiskWithFromServerFilePageViewModel _waitForDiskWithFromServerFilePage;
        private readonly IOfflineActivationWithoutUsbSelectFolderPageViewModel _offlineActivationWithoutUsbSelectFolderPage;
        private readonly IOfflineActivationWithoutUsbSendGeneratedFilesPageViewModel _withoutUsbSendGeneratedFilesPage;
        private readonly IOfflineActivationWithUsbPageViewModel _offlineActivationWithUsbReadyPage;
        private readonly IBrowseLicensePageViewModel _browseLicensePage;
        private readonly ILicenseIsExpiredPageViewModel _licenseIsExpiredPage;
        private readonly IDongleNotInsertedViewModel _dongleIsNotInsertedPage;
        private readonly IDongleNotInsertedViewModel _wrongDongleIsInsertedPage;
        private readonly INetworkLicenseErrorPageViewModel _noDongleOrNoServerConnectionPage;
        private readonly INetworkLicenseErrorPageViewModel _noMoreLicensesAvailablePage;
        private readonly ITrialExpiredPageViewModel _trialExpiredPage;

        /// <summary>
        /// Raised with Success by OnFinish and with Exit by OnExit, in both cases with a null
        /// sender.
        /// </summary>
        public event EventHandler<LicenseWizardResultEventArgs> LicenseWizardDialogFinished;

        /// <summary>
        /// Kept from the last SetControl call so GetCurrentDisplayName can choose a status-specific
        /// title for the browse page.
        /// </summary>
        private LicensingStatus _licensingStatus;
        private ILicenseWizardPage _currentPage;
        private string _activationStepName;
        /// <summary>
        /// Built lazily on the first GetCurrentDisplayName call; _isFirstTime guards it.
        /// </summary>
        private IReadOnlyDictionary<LicensePageType, string> _pageToTitle;

        public bool IsBackBtVisible
        {
            get => _isBackBtVisible;
            set => SetAndNotify(ref _isBackBtVisible, value);
        }

        public bool IsNextBtVisible
        {
            get => _isNextBtVisible;
            set => SetAndNotify(ref _isNextBtVisible, value);
        }

        /// <summary>
        /// Set from the new page's IsNextEnabled on every page switch. Afterwards it is flipped by
        /// the NextEnabled/NextDisabled events of any page in _typeToPage, because handlers are
        /// attached to all of them, not just the current one.
        /// </summary>
        public bool IsNextBtEnabled
        {
            get => _isNextBtEnabled;
            set => SetAndNotify(ref _isNextBtEnabled, value);
        }

        public bool IsFinishBtVisible
        {
            get => _isFinishBtVisible;
            set => SetAndNotify(ref _isFinishBtVisible, value);
        }

        public bool IsExitBtVisible
        {
            get => _isExitBtVisible;
            set => SetAndNotify(ref _isExitBtVisible, value);
        }

        /// <summary>
        /// Set to true only by SetControlByBec; nothing in this class resets it.
        /// </summary>
        public bool IsOpenedFromBec
        {
            get => _isOpenedFromBec;
            set => SetAndNotify(ref _isOpenedFromBec, value);
        }

        public string LicenseTroubleshootUrl => Constants.LicenseTroubleshootUrl;

        private void OnNextBtEnabled(object sender, EventArgs e) => IsNextBtEnabled = true;

        private void OnNextBtDisabled(object sender, EventArgs e) => IsNextBtEnabled = false;

        public ITaskReporterViewModel TaskReporterViewModel { get; }

        /// <summary>
        /// Stays true until the first GetCurrentDisplayName call builds _pageToTitle.
        /// </summary>
        private bool _isFirstTime = true;

        /// <summary>
        /// Injected pages are stored as given. The rest come from factories, which are called twice
        /// wherever two variants of one page are needed. The flag set right after each creation is
        /// the only difference between the two instances, and each instance is registered under its
        /// own key in _typeToPage.
        /// </summary>
        public LicenseWizardViewModel(IOfflineActivationWithoutUsbBrowseFileWithCodePageViewModel withoutUsbBrowseFileWithCodePage,
            ISelectElectronicActivationTypeViewModel selectElectronicActivationType,
            IOfflineActivationViewModel offlineActivation,
            IBrowseLicensePageViewModel browseLicensePage,
            ISuccessfullyActivatedLicensePageViewModel successfullyActivatedLicensePage,
            IWaitForDiskWithFromServerFilePageViewModel waitForDiskWithFromServerFilePage,
            IOfflineActivationWithoutUsbSelectFolderPageViewModel offlineActivationWithoutUsbSelectFolderPage,
            IOfflineActivationWithoutUsbSendGeneratedFilesPageViewModel withoutUsbSendGeneratedFilesPage,
            ILicenseIsExpiredPageViewModel licenseIsExpiredPage,
            IOfflineActivationWithUsbPageViewModelFactory activationWithUsbPageViewModelFactory,
            IDongleNotInsertedViewModelFactory dongleNotInsertedViewModelFactory,
            INetworkLicenseErrorPageViewModelFactory networkLicenseErrorPageFactory,
            INetworkDongleConfigurationViewModelFactory networkDongleConfigurationViewModelFactory,
            ITrialExpiredPageViewModel trialExpiredPage,
            ITaskReporterViewModel taskReporterViewModel
        )
        {
            _licenseIsExpiredPage = licenseIsExpiredPage;
            _browseLicensePage = browseLicensePage;
            _successfullyActivatedLicensePage = successfullyActivatedLicensePage;
            _networkDongleConfigurationPage = networkDongleConfigurationViewModelFactory.CreateViewModel();
            _networkDongleTunePage = networkDongleConfigurationViewModelFactory.CreateViewModel();
            // IsOnlyTuning switches this second instance's PageType to TuneServerAddressPage, so
            // it can sit next to the first one in _typeToPage without a key clash.
            _networkDongleTunePage.IsOnlyTuning = true;
            _selectElectronicActivationType = selectElectronicActivationType;
            _offlineActivation = offlineActivation;
            _offlineActivationWithoutUsbSelectFolderPage = offlineActivationWithoutUsbSelectFolderPage;
            _withoutUsbBrowseFileWithCodePage = withoutUsbBrowseFileWithCodePage;
            _withoutUsbSendGeneratedFilesPage = withoutUsbSendGeneratedFilesPage;

            _offlineActivationWithUsb = activationWithUsbPageViewModelFactory.CreateViewModel();
            _waitForDiskWithFromServerFilePage = waitForDiskWithFromServerFilePage;
            _offlineActivationWithUsbReadyPage = activationWithUsbPageViewModelFactory.CreateViewModel();
            // This flag is the only thing separating this instance from _offlineActivationWithUsb;
            // the two are registered as OfflineActivationWithReadyUsbPage and
            // OfflineActivationWithUsbPage.
            _offlineActivationWithUsbReadyPage.IsOfflineActivationWithUsbReady = true;
            _dongleIsNotInsertedPage = dongleNotInsertedViewModelFactory.CreateViewModel();
            // The two dongle pages differ only in IsAnyDongleInserted: false for the not-inserted
            // page, true for the wrong-dongle page.
            _dongleIsNotInsertedPage.IsAnyDongleInserted = false;
            _wrongDongleIsInsertedPage = dongleNotInsertedViewModelFactory.CreateViewModel();
            _wrongDongleIsInsertedPage.IsAnyDongleInserted = true;
            _noDongleOrNoServerConnectionPage = networkLicenseErrorPageFactory.CreateViewModel();
            // In NetworkLicenseErrorPageViewModel, true gives the PageType
            // NoNetworkDongleOrNoServerConnectionPage and false gives NoMoreLicensesAvailablePage,
            // matching the keys these two instances get.
            _noDongleOrNoServerConnectionPage.IsNoServerConnection = true;
            _noMoreLicensesAvailablePage = networkLicenseErrorPageFactory.CreateViewModel();
            _noMoreLicensesAvailablePage.IsNoServerConnection = false;
            _trialExpiredPage = trialExpiredPage;

            TaskReporterViewModel = taskReporterViewModel;

            TaskReporterViewModel.SetTokenSource(null);
        }

        /// <summary>
        /// Runs once, when the view first loads. The page table and event hookup happen here, not
        /// in the constructor, so a SetControl call made earlier can still show a page, but OnNext
        /// cannot navigate until this has run.
        /// </summary>
        protected override void OnFirstTimeViewLoaded()
        {
            base.OnFirstTimeViewLoaded();

            // The same instance goes to all seven pages below, so they share one manager across
            // the activation steps; no other instance is created in this class.
            var spActivationManager = new SpActivationManager();

            _browseLicensePage.SpActivationManager = spActivationManager;
            _selectElectronicActivationType.SpActivationManager = spActivationManager;
            _offlineActivationWithoutUsbSelectFolderPage.SpActivationManager = spActivationManager;
            _withoutUsbBrowseFileWithCodePage.SpActivationManager = spActivationManager;
            _withoutUsbSendGeneratedFilesPage.SpActivationManager = spActivationManager;
            _offlineActivationWithUsb.SpActivationManager = spActivationManager;
            _offlineActivationWithUsbReadyPage.SpActivationManager = spActivationManager;

            // Keys are the values GetNextPageType can lead to. RunApplicationAndExitLicenseWizard,
            // ExitLicenseWizard and None are absent; OnNext handles the first two before it looks
            // up this table.
            _typeToPage = new Dictionary<LicensePageType, ILicenseWizardPage>
            {
                {LicensePageType.SelectElectronicActivationTypePage, _selectElectronicActivationType},
                {LicensePageType.SuccessfullyActivatedLicensePage, _successfullyActivatedLicensePage},
                {LicensePageType.NetworkDongleConfigurationPage, _networkDongleConfigurationPage},
                {LicensePageType.OfflineActivationPage, _offlineActivation},
                {LicensePageType.OfflineActivationWithUsbPage, _offlineActivationWithUsb},
                {LicensePageType.WaitForDiskWithFromServerFilePage, _waitForDiskWithFromServerFilePage},
                {LicensePageType.OfflineActivationWithReadyUsbPage, _offlineActivationWithUsbReadyPage},
                {
                    LicensePageType.OfflineActivationWithoutUsbSelectFolderPage,
                    _offlineActivationWithoutUsbSelectFolderPage
                },
                {
                    LicensePageType.OfflineActivationWithoutUsbSendGeneratedFilesPage,
                    _withoutUsbSendGeneratedFilesPage
                },
                {
                    LicensePageType.OfflineActivationWithoutUsbBrowseFileWithCodePage,
                    _withoutUsbBrowseFileWithCodePage
                },
                {LicensePageType.BrowseLicensePage, _browseLicensePage},
                {LicensePageType.DongleIsNotInsertedPage, _dongleIsNotInsertedPage},
                {LicensePageType.WrongDongleIsInsertedPage, _wrongDongleIsInsertedPage},
                {LicensePageType.LicenseIsExpiredPage, _licenseIsExpiredPage},
                {LicensePageType.NoNetworkDongleOrNoServerConnectionPage, _noDongleOrNoServerConnectionPage},
                {LicensePageType.NoMoreLicensesAvailablePage, _noMoreLicensesAvailablePage},
                {LicensePageType.TuneServerAddressPage, _networkDongleTunePage},
                {LicensePageType.TrialIsExpiredPage, _trialExpiredPage}
            };

            // Handlers are attached once per page, so any page in the table, current or not, can
            // toggle Next or call OnNext.
            foreach (var page in _typeToPage.Values)
            {
                AddEventHandlers(page);
            }
        }

        /// <summary>
        /// Acts only for BrowseAnotherLicense with a non-null window manager; every other call
        /// returns without changing anything. It replaces shared ApplicationEnvironment values,
        /// then shows the browse page and gives it focus.
        /// </summary>
        public void SetControlByBec(LicensingStatus licensingStatus, IWindowManager windowManager,
            Action<string, string, MessageBoxImage> showMessageBox)
        {
            if (licensingStatus != LicensingStatus.BrowseAnotherLicense)
            {
                return;
            }

            if (windowManager == null)
            {
                return;
            }

            // These are static assignments, so they replace whatever FeaturesManager,
            // WindowManager and ShowMessageBox ApplicationEnvironment held before, for all code
            // that reads them.
            ApplicationEnvironment.FeaturesManager = new FeaturesManager.FeaturesManager();
            ApplicationEnvironment.WindowManager = windowManager;
            ApplicationEnvironment.ShowMessageBox = showMessageBox;

            IsOpenedFromBec = true;
            SetControl(licensingStatus);

            // CurrentPage cannot be null here, because the BrowseAnotherLicense case in SetControl
            // always sets the browse page.
            CurrentPage.Focus();
        }

        /// <summary>
        /// Maps a status to the first page. Most statuses, including NoError and any unlisted
        /// value, fall through to the browse page. CannotListAttachedLicenses instead ends the
        /// wizard at once with Exit and leaves CurrentPage as it was.
        /// </summary>
        public void SetControl(LicensingStatus licensingStatus)
        {
            // Stored before the switch so the title lookup inside SetActivePage already sees the
            // new status.
            _licensingStatus = licensingStatus;
            switch (licensingStatus)
            {
                case LicensingStatus.BrowseAnotherLicense:
                    SetActivePage(_browseLicensePage);
                    break;

                case LicensingStatus.InvalidDongle:
                    SetActivePage(_wrongDongleIsInsertedPage);
                    break;
                case LicensingStatus.DongleIsNotInserted:
                    SetActivePage(_dongleIsNotInsertedPage);
                    break;
                case LicensingStatus.LicenseServerIsNotAccessibleOrDongleIsNotInserted:
                    SetActivePage(_noDongleOrNoServerConnectionPage);
                    break;
                case LicensingStatus.NoMoreLicensesAreAvailableOnTheServer:
                    SetActivePage(_noMoreLicensesAvailablePage);
                    break;
                case LicensingStatus.CannotListAttachedLicenses:
                    OnExit();
                    break;
                case LicensingStatus.NoServerConfigFile:
                case LicensingStatus.LicenseFileIsMissing:
                case LicensingStatus.LicenseTypeIsIncorrect:
                    SetActivePage(_browseLicensePage);
                    break;
                case LicensingStatus.SpLicenseIsNotActivated:
                    SetActivePage(_browseLicensePage);
                    break;
                case LicensingStatus.StrictLicenseExpired:
                case LicensingStatus.NewVersionAfterSupportExpired:
                    SetActivePage(_licenseIsExpiredPage);
                    break;
                case LicensingStatus.AlgorithmExpired:
                    SetActivePage(_trialExpiredPage);
                    break;
                case LicensingStatus.InvalidPortableKey:
                case LicensingStatus.NoFeaturesFile:
                    SetActivePage(_browseLicensePage);
                    break;
                case LicensingStatus.NoError:
                default:
                    SetActivePage(_browseLicensePage);
                    break;
            }
        }

        private void ForceOnlineActivation()
        {
            _currentPage = _selectElectronicActivationType;
            _selectElectronicActivationType.OnOnlineClick();
        }

        /// <summary>
        /// NextPageNeeded ignores its arguments and runs the same OnNext path a Next click does.
        /// </summary>
        private void AddEventHandlers(ILicenseWizardPage page)
        {
            page.NextDisabled += OnNextBtDisabled;
            page.NextEnabled += OnNextBtEnabled;
            page.NextPageNeeded += (sender, args) => OnNext();
        }

        public ILicenseWizardPage CurrentPage
        {
            get => _currentPage;
            set => SetAndNotify(ref _currentPage, value);
        }

        public string ActivationStepName
        {
            get => _activationStepName;
            set => SetAndNotify(ref _activationStepName, value);
        }

        /// <summary>
        /// Does nothing when the page has no PreviousPage, as on a start page. Going back leaves
        /// the earlier page's own PreviousPage intact, so repeated Back walks further down the
        /// chain.
        /// </summary>
        public void OnBack()
        {
            if (CurrentPage.PreviousPage != null)
            {
                SetActivePage(CurrentPage.PreviousPage);
            }
        }

        /// <summary>
        /// Asks the current page for its successor inside ExecuteTaskAsync, passing the page's
        /// LoadingTitle. The answer is handled in a continuation scheduled on the synchronization
        /// context captured at the call, so page and button changes run on the thread that invoked
        /// OnNext.
        /// </summary>
        public async void OnNext()
        {
            // Written by the delegate and read by the continuation; it stays None if the delegate
            // never assigns it.
            var nextPageType = LicensePageType.None;
            await TaskReporterViewModel
                .ExecuteTaskAsync(new OperationNotifier(() => { nextPageType = CurrentPage.GetNextPageType(); },
                    CurrentPage.LoadingTitle, true))
                .ContinueWith(t =>
                {
                    // Returning its own type means the page stays. An example is a retry on
                    // NetworkLicenseErrorPageViewModel whose refresh still fails. A pending
                    // CurrentActivationError is shown once and then cleared so a later Next does
                    // not show it again.
                    if (nextPageType == CurrentPage.PageType)
                    {
                        var activationError = CurrentPage.CurrentActivationError;
                        if (activationError != null)
                        {
                            MessageBoxHelper.ShowErrorMessageBox(activationError);
                            CurrentPage.CurrentActivationError = null;
                        }

                        return;
                    }

                    // These two sentinel types end the wizard instead of naming a page: Run raises
                    // Success, Exit raises Exit.
                    if (nextPageType == LicensePageType.RunApplicationAndExitLicenseWizard)
                    {
                        OnFinish();
                        return;
                    }

                    if (nextPageType == LicensePageType.ExitLicenseWizard)
                    {
                        OnExit();
                        return;
                    }

                    // Captured before SetActivePage replaces CurrentPage, so the new page's
                    // PreviousPage points back to the page the user came from; OnBack follows that
                    // link.
                    var sourcePage = CurrentPage;
                    // A type with no entry, or a table that is not yet built, leaves the current
                    // page showing with no message.
                    if (_typeToPage != null && _typeToPage.TryGetValue(nextPageType, out var targetPage))
                    {
                        SetActivePage(targetPage);
                        CurrentPage.PreviousPage = sourcePage;
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Returns the step title. BrowseLicensePage gets a status-specific title for
        /// NoServerConfigFile and SpLicenseIsNotActivated; everything else comes from the table,
        /// and types without an entry, such as SuccessfullyActivatedLicensePage, get string.Empty.
        /// </summary>
        private string GetCurrentDisplayName(LicensePageType pageType)
        {
            // The localized strings are read when the table is built on the first call, not when
            // the class is constructed. Some types share a title; for example, both USB pages use
            // WithUsb.
            if (_isFirstTime)
            {
                _isFirstTime = false;

                _pageToTitle = new Dictionary<LicensePageType, string>
                {
                    {LicensePageType.BrowseLicensePage, Ui.WPF.Localization.Locale.LicenseWizard.BrowseLicense},
                    {
                        LicensePageType.SelectElectronicActivationTypePage,
                        Ui.WPF.Localization.Locale.LicenseWizard.SelectElectronicActivationType
                    },
                    {
                        LicensePageType.NetworkDongleConfigurationPage,
                        Ui.WPF.Localization.Locale.LicenseWizard.NetworkLicense
                    },
                    {
                        LicensePageType.OfflineActivationPage,
                        Ui.WPF.Localization.Locale.LicenseWizard.OfflineActivation
                    },
                    {LicensePageType.OfflineActivationWithUsbPage, Ui.WPF.Localization.Locale.LicenseWizard.WithUsb},
                    {
                        LicensePageType.WaitForDiskWithFromServerFilePage,
                        Ui.WPF.Localization.Locale.LicenseWizard.WaitFromServer
                    },
                    {
                        LicensePageType.OfflineActivationWithReadyUsbPage,
                        Ui.WPF.Localization.Locale.LicenseWizard.WithUsb
                    },
                    {
                        LicensePageType.OfflineActivationWithoutUsbSelectFolderPage,
                        Ui.WPF.Localization.Locale.LicenseWizard.WithoutUsbFolderToServer
                    },
                    {
                        LicensePageType.OfflineActivationWithoutUsbSendGeneratedFilesPage,
                        Ui.WPF.Localization.Locale.LicenseWizard.WithoutUsbSendFile
                    },
                    {
                        LicensePageType.OfflineActivationWithoutUsbBrowseFileWithCodePage,
                        Ui.WPF.Localization.Locale.LicenseWizard.WaitFromServer
                    },
                    {LicensePageType.LicenseIsExpiredPage, Ui.WPF.Localization.Locale.MenuItems.YourLicenseHasExpired},
                    {LicensePageType.DongleIsNotInsertedPage, Ui.WPF.Localization.Locale.LicenseWizard.DongleNotInserted},
                    {LicensePageType.WrongDongleIsInsertedPage, Ui.WPF.Localization.Locale.LicenseWizard.WrongDongle},
                    {
                        LicensePageType.NoNetworkDongleOrNoServerConnectionPage,
                        Ui.WPF.Localization.Locale.LicenseWizard.CannotConnectToNetworkDongle
                    },
                    {
                        LicensePageType.NoMoreLicensesAvailablePage,
                        Ui.WPF.Localization.Locale.LicenseWizard.NoMoreLicensesAreAvailableOnTheServer
                    },
                    {
                        LicensePageType.TuneServerAddressPage,
                        Ui.WPF.Localization.Locale.LicenseWizard.TuneServerAddress
                    },
                    {LicensePageType.TrialIsExpiredPage, Ui.WPF.Localization.Locale.LicenseWizard.TrialExpired}
                };
            }

            // Only these two statuses override the browse page title; any other status falls
            // through to the table's BrowseLicense entry.
            if (pageType == LicensePageType.BrowseLicensePage)
            {
                switch (_licensingStatus)
                {
                    case LicensingStatus.NoServerConfigFile:
                        return Ui.WPF.Localization.Locale.LicenseWizard.NoServerConfigFile;
                    case LicensingStatus.SpLicenseIsNotActivated:
                        return Ui.WPF.Localization.Locale.PropertiesTerms.YourLicenseIsNotYetActivatedPleaseActivateFinishProductRegistration;
                }
            }

            return _pageToTitle.TryGetValue(pageType, out var title) ? title : string.Empty;
        }

        /// <summary>
        /// Only raises the event; CurrentPage and the button flags stay as they are.
        /// </summary>
        public void OnFinish()
        {
            LicenseWizardDialogFinished?.Invoke(null, new LicenseWizardResultEventArgs(LicenseWizardDialogResult.Success));
        }

        public void OnExit()
        {
            LicenseWizardDialogFinished?.Invoke(null, new LicenseWizardResultEventArgs(LicenseWizardDialogResult.Exit));
        }

        /// <summary>
        /// The old page is deactivated before the new one is set and activated; the null check
        /// covers the very first switch. IsNextBtEnabled is read after Activate, so state the page
        /// sets during activation counts. The title is computed last from PageType and
        /// _licensingStatus.
        /// </summary>
        private void SetActivePage(ILicenseWizardPage page)
        {
            CurrentPage?.Deactivate();
            CurrentPage = page;
            CurrentPage.Activate();
            SetWizardButtons(page.PageType);
            IsNextBtEnabled = page.IsNextEnabled;
            ActivationStepName = GetCurrentDisplayName(page.PageType);
        }

        /// <summary>
        /// All four flags are cleared first so nothing carries over from the previous page. Error
        /// pages then show Exit only. The browse and tune pages show Next and Exit without Back.
        /// The success page shows Finish only, and activation steps show Back, Next and Exit. None
        /// and unlisted types show no buttons.
        /// </summary>
        private void SetWizardButtons(LicensePageType pageType)
        {
            IsBackBtVisible = false;
            IsNextBtVisible = false;
            IsExitBtVisible = false;
            IsFinishBtVisible = false;

            switch (pageType)
            {
                case LicensePageType.LicenseIsExpiredPage:
                case LicensePageType.DongleIsNotInsertedPage:
                case LicensePageType.WrongDongleIsInsertedPage:
                case LicensePageType.NoNetworkDongleOrNoServerConnectionPage:
                case LicensePageType.NoMoreLicensesAvailablePage:
                case LicensePageType.TrialIsExpiredPage:
                    IsExitBtVisible = true;
                    break;

                case LicensePageType.BrowseLicensePage:
                case LicensePageType.TuneServerAddressPage:
                    IsNextBtVisible = true;
                    IsExitBtVisible = true;
                    break;
                case LicensePageType.SuccessfullyActivatedLicensePage:
                    IsFinishBtVisible = true;
                    break;
                case LicensePageType.SelectElectronicActivationTypePage:
                case LicensePageType.NetworkDongleConfigurationPage:
                case LicensePageType.OfflineActivationPage:
                case LicensePageType.OfflineActivationWithUsbPage:
                case LicensePageType.WaitForDiskWithFromServerFilePage:
                case LicensePageType.OfflineActivationWithReadyUsbPage:
                case LicensePageType.OfflineActivationWithoutUsbSelectFolderPage:
                case LicensePageType.OfflineActivationWithoutUsbSendGeneratedFilesPage:
                case LicensePageType.OfflineActivationWithoutUsbBrowseFileWithCodePage:
                    IsBackBtVisible = true;
                    IsNextBtVisible = true;
                    IsExitBtVisible = true;
                    break;
                case LicensePageType.None:
                default:
                    break;
            }
        }
    }
}

/*
 * Runs the triage profile search and shows its live results, then chooses which page follows. When
 * the view first loads it adds a logical-disk summary and starts the search under a cancellation
 * source and a periodic timer. Search callbacks put found profiles into a buffer guarded by a
 * lock. Timer ticks swap out that buffer and merge it into per-history-type group models inside a
 * synchronized observable collection. Skin-detection and hash-set matches are handled as soon as
 * they arrive. When the search finishes, the result is stored in the transferred result on the
 * main window thread, and GetNextPage uses it to choose the export items page or a progress page
 * for exports without profiles.
 */
using Base.Ui.WPF;
using Fennetor.Core;
using Fennetor.Core.DataModel.Profile;
using Fennetor.Core.Logging;
using Fennetor.IO.Hash;
using CommunityToolkit.Mvvm.Input;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Time;
using EvidenceCenter.Launcher.Helpers;
using EvidenceCenter.Ui.Helpers;
using ExceptionHelper = EvidenceCenter.Ui.Helpers.ExceptionHelper;
using MessageBoxHelper = EvidenceCenter.Ui.Helpers.MessageBoxHelper;
using ProcessStartHelper = EvidenceCenter.Launcher.Helpers.ProcessStartHelper;
using OperationNotifier = EvidenceCenter.ViewDataProvider.Tasks.ViewModels.OperationNotifier;
using EvidenceCenter.Ui.WPF;
using EvidenceCenter.Ui.WPF.Extensions;
using EvidenceCenter.Ui.WPF.Localization;
using EvidenceCenter.Ui.WPF.ViewModel.UserControls.UIElements.Progress;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Helpers;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;
using Microsoft.Xaml.Behaviors.Core;
using StyletIoC;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Triage.Base.Ui.Helpers;
using Triage.Base.Ui.Model;
using Triage.Ui.Helpers;
using Triage.Ui.Model.Pages.TriageProgress;
using Base.Ui.UiModels.TriageProgress;
using Triage.Ui.Controller;
using Triage.Ui.ViewModel.Navigation;
using DiskDescriptionDataModel = Triage.Ui.Model.DiskDescriptionDataModel;

namespace Triage.Ui.ViewModel.Pages.TriageProgress
{
    public class TriageProgressDisplayViewModel : TriageNavigationMemberViewModelBase, ITriageProgressDisplayViewModel
    {
        /// <summary>
        /// Values for _historySearchResultsUpdateState, which Interlocked.Exchange switches to stop
        /// timer-driven merges from overlapping.
        /// </summary>
        private const int HistorySearchResultsAreNotUpdating = 0;

        private const int HistorySearchResultsAreUpdating = 1;

        /// <summary>
        /// Passed to the SafeTimer that drives OnUpdateFoundProfilesInfo while the search runs.
        /// </summary>
        private const int HistorySearchResultsUpdateTimeout = 1000;

        private readonly ITriageProfileSearcher _profileSearcher;

        private readonly ITriageProfileSearchersManager _triageProfileSearchersManager;

        private readonly IItemsToExportViewModelFactory _itemsToExportViewModelFactory;

        private readonly IProgressDisplayViewModelFactory _progressDisplayViewModelFactory;

        /// <summary>
        /// Set by the first hash-set match, so only that match opens a message box for the life of
        /// this page.
        /// </summary>
        private bool _isAnyFileMatchedWithBlackList;

        private readonly ICancellationTokenSource _cts;

        private int _historySearchResultsUpdateState = HistorySearchResultsAreNotUpdating;

        /// <summary>
        /// Lock registered with the collection synchronization helper; every read and change of
        /// TriageInfoElements in this class takes it.
        /// </summary>
        private readonly object _triageInfoElementsSync = new object();

        /// <summary>
        /// Guards _newHistorySearchResults between search callbacks that append and the timer that
        /// swaps the list out.
        /// </summary>
        private readonly object _newHistorySearchResultsCollectionLock = new object();

        private ObservableCollection<ITriageProgressInfoElement> _triageInfoElements;

        /// <summary>
        /// Buffer of results found since the last merge into the UI groups; it is replaced, not
        /// cleared, on each merge.
        /// </summary>
        private List<IProfileSearchResult> _newHistorySearchResults = new List<IProfileSearchResult>();

        public override Lazy<INavigationMember> GetNextPage
        {
            get
            {
                return new Lazy<INavigationMember>(
                    () =>
                    {
                        // Reads the ProfileSearchResult set in OnSearchFinished; any result leads
                        // to the items-to-export page, and none leads to a progress page in the
                        // no-profiles export mode.
                        if (GetTransferredResult.ProfileSearchResult.GetProfileSearchResults().Any())
                        {
                            return _itemsToExportViewModelFactory.CreateViewModel();
                        }

                        var viewModel = _progressDisplayViewModelFactory.CreateViewModel();
                        viewModel.TypeOfProgressView = TypeOfProgressView.ExportProgressWithoutProfiles;
                        return viewModel;
                    });
            }
        }

        public override bool CanGoBack => false;

        public override bool IsPageWithoutNavigationButtons => true;

        public override bool IsValid => true;

        public ITaskReporterSmallViewModel TaskReporterViewModel { get; }

        /// <summary>
        /// Stopping only cancels the search after confirmation; moving on to export goes through
        /// ExportCommand, which calls ForceNext.
        /// </summary>
        public ICommand StopTriageProfileSearchCommand => new AsyncRelayCommand(StopTriageProfileSearch);

        public ICommand ExportCommand => new ActionCommand(ForceNext);

        /// <summary>
        /// Resolved from the dependency container on each access rather than injected.
        /// </summary>
        private IApplicationViewFactory _applicationViewFactory => DependencyInjectionHelper.GetTypeInstance<IApplicationViewFactory>();

        private EvidenceCenter.Ui.Interface.IUiApplicationController _applicationController => DependencyInjectionHelper.GetTypeInstance<EvidenceCenter.Ui.Interface.IUiApplicationController>();

        public ObservableCollection<ITriageProgressInfoElement> TriageInfoElements
        {
            get { return _triageInfoElements; }

            set { SetAndNotify(ref _triageInfoElements, value); }
        }

        public TriageProgressDisplayViewModel(
            [Inject(Key = "AppLogger")]
            TaskLogger logger,
            ITaskReporterSmallViewModelFactory taskReporterViewModelFactory,
            IItemsToExportViewModelFactory itemsToExportViewModelFactory,
            IProgressDisplayViewModelFactory progressDisplayViewModelFactory,
            ITriageProfileSearcherFactory triageProfileSearcherFactory,
            ITriageProfileSearchersManagerFactory triageProfileSearchersManagerFactory,
            INavigationPanelViewModelFactory panelFactory,
            ICancellationTokenSource cts)
            : base(panelFactory, TriageStep.Progress, Locale.PropertiesTerms.TriageProgressDisplay)
        {
            TaskReporterViewModel = taskReporterViewModelFactory.CreateViewModel();
            TaskReporterViewModel.IsIndeterminate = false;
            TaskReporterViewModel.ForcedIndeterminate = false;
            // The reporter receives no token source here; the search is cancelled through _cts
            // instead.
            TaskReporterViewModel.SetTokenSource(null);

            _cts = cts;
            _profileSearcher = triageProfileSearcherFactory.CreateProfileSearcher(logger);
            // Percent updates become a progress message, for example 40 gives "Searching
            // profiles... (40%)".
            _profileSearcher.AddSearchProgressChangedHandler((operationName, percent) => { TaskReporterViewModel.UpdateProgress($"Searching profiles... ({percent}%)", percent); });
            _profileSearcher.AddNewProfileFoundHandler(OnNewProfilesFound);
            _profileSearcher.AddSearchCompletedHandler(OnSearchFinished);

            // Created empty and bound to _triageInfoElementsSync, so background threads can add to
            // it while holding that lock.
            _triageInfoElements = CollectionSynchronizationHelper.CreateEmpty<ITriageProgressInfoElement>(_triageInfoElementsSync);
            _triageProfileSearchersManager = triageProfileSearchersManagerFactory.CreateProfileSearchersManager();

            _itemsToExportViewModelFactory = itemsToExportViewModelFactory;
            _progressDisplayViewModelFactory = progressDisplayViewModelFactory;

            logger.Trace($"{typeof(TriageProgressDisplayViewModel)} created");
        }

        protected override void OnFirstTimeViewLoaded()
        {
            base.OnFirstTimeViewLoaded();

            var logicalDisks = new List<DiskDescriptionDataModel>();

            // If mapping throws, logicalDisks stays the empty list, or keeps the disks read so far
            // with some file systems unset, and the disk summary is still added below.
            ExceptionHelper.SafeLoggedAndShowWindowHandler(() =>
            {
                logicalDisks = DiskViewMapper.MapLogicalDisks().ToList();
                foreach (var logicalDisk in logicalDisks)
                {
                    logicalDisk.FileSystem = new DriveInfo(logicalDisk.Description).DriveFormat;
                }
            });

            lock (_triageInfoElementsSync)
            {
                TriageInfoElements.Add(new DiskProgressInfoModel(logicalDisks));
            }

            // The search starts only after the disk summary is in the collection.
            StartTriageProfileSearch();
        }

        private void StartTriageProfileSearch()
        {
            // The administrator status goes into the search configuration read from the
            // transferred result.
            bool isAdmin = ProcessStartHelper.IsAdministrator();
            var configuration = GetTransferredResult.GetConfigurationForProfileSearcher(isAdmin);

            AsyncNotificationHelper.ExecuteWithNotificationStatusAsync(TaskReporterViewModel, new OperationNotifier(
                () =>
                {
                    lock (_newHistorySearchResultsCollectionLock)
                    {
                        // Drops leftovers from any earlier run before the new search starts adding
                        // results.
                        _newHistorySearchResults.Clear();
                    }

                    return _cts.Run(async cancelable =>
                    {
                        // The timer exists only inside this using block, so periodic merges happen
                        // while StartProfileSearch runs and stop when it returns.
                        using (new SafeTimer("Found profiles update timer", OnUpdateFoundProfilesInfo, null, HistorySearchResultsUpdateTimeout, true, true))
                        {
                            _profileSearcher.StartProfileSearch(configuration, cancelable);
                        }
                    },
                    AppLogger.Get());
                },
                null,
                "Searching profiles...",
                true));
        }

        /// <summary>
        /// Raised for each batch of new profiles; normal results wait for the timer, but skin and
        /// hash-set checks run right away on this callback.
        /// </summary>
        private void OnNewProfilesFound(object sender, IProfileSearchResultEventArgs args)
        {
            lock (_newHistorySearchResultsCollectionLock)
            {
                _newHistorySearchResults.AddRange(args.GetProfileSearchResults());
            }

            if (GetTransferredResult.IsSkinDetectionSelected)
            {
                ProcessDetectedSkinProfiles(args.GetProfileSearchResults());
            }

            if (GetTransferredResult.IsHashMatchesSelected)
            {
                ProcessHashSetMatches(args.GetProfileSearchResults());
            }
        }

        private void OnUpdateFoundProfilesInfo(object state)
        {
            // Exchange returns the earlier state, so a tick that arrives while a merge is running
            // sees Updating and returns without work.
            if (Interlocked.Exchange(ref _historySearchResultsUpdateState, HistorySearchResultsAreUpdating) == HistorySearchResultsAreUpdating)
            {
                return;
            }

            try
            {
                IReadOnlyCollection<IProfileSearchResult> historySearchResultsToAdd;
                lock (_newHistorySearchResultsCollectionLock)
                {
                    // Swapping in a fresh list under the lock means results added after this line
                    // go into the next batch and are not lost or merged twice.
                    historySearchResultsToAdd = Interlocked.Exchange(ref _newHistorySearchResults, new List<IProfileSearchResult>());
                }

                if (historySearchResultsToAdd == null || historySearchResultsToAdd.Count <= 0)
                {
                    return;
                }

                AppendNewProfilesInfo(historySearchResultsToAdd);
            }
            finally
            {
                // Reset in finally so the guard is cleared on the empty-batch return and on
                // exceptions too.
                _historySearchResultsUpdateState = HistorySearchResultsAreNotUpdating;
            }
        }

        /// <summary>
        /// Merges a batch into one group model per history type. For example, a batch with two
        /// results of an existing type A and one of a new type B updates group A, creates and adds
        /// group B, and then sorts the collection once.
        /// </summary>
        private void AppendNewProfilesInfo(IReadOnlyCollection<IProfileSearchResult> historySearchResultsToAdd)
        {
            bool isNewHistoryTypeFound = false;

            // Update UI with new data.
            var groupedProfileSearchResults = ProfileViewMapper.GroupByHistoryType(historySearchResultsToAdd.Select(historySearchResult => historySearchResult.GetMatchedProfile()));
            foreach (var newHistorySearchResultsGroup in groupedProfileSearchResults)
            {
                var historyType = newHistorySearchResultsGroup.Key;

                IArtifactGroupTypeModel artifactGroupTypeModel;
                lock (_triageInfoElementsSync)
                {
                    // Lookup and creation happen under one lock so that two merges cannot add
                    // duplicate groups for the same history type.
                    artifactGroupTypeModel = TriageInfoElements
                        .OfType<IArtifactGroupTypeModel>()
                        .FirstOrDefault(groupTypeModel => groupTypeModel.HistoryType == historyType);

                    if (artifactGroupTypeModel == null)
                    {
                        isNewHistoryTypeFound = true;
                        artifactGroupTypeModel = new ArtifactGroupTypeModel(_triageProfileSearchersManager, historyType, ProfileViewMapper.DisplayName(historyType));
                        TriageInfoElements.Add(artifactGroupTypeModel);
                    }
                }

                // Items are added to the group outside the collection lock.
                artifactGroupTypeModel.AddOrUpdate(newHistorySearchResultsGroup);
            }

            // Sorting by DisplayName happens only when a group was added, because updates to
            // existing groups do not change the order.
            if (isNewHistoryTypeFound)
            {
                lock (_triageInfoElementsSync)
                {
                    TriageInfoElements.SortCollection(artifact => artifact.DisplayName);
                }
            }
        }

        private void ProcessDetectedSkinProfiles(IReadOnlyCollection<IProfileSearchResult> newHistorySearchResults)
        {
            // Only image results flagged as skin-detected are handled; all others are ignored
            // here.
            foreach (IImageSearchResult imageSearchResult in newHistorySearchResults.OfType<IImageSearchResult>().Where(imageSearchResult => imageSearchResult.IsSkinDetected()))
            {
                SkinDetectedResultGroupModel skinDetectedResultGroupModel;
                lock (_triageInfoElementsSync)
                {
                    skinDetectedResultGroupModel = TriageInfoElements.OfType<SkinDetectedResultGroupModel>().FirstOrDefault();
                    // The first skin match creates the single skin group and raises an information
                    // message with its path; later matches are added to that group without a
                    // message.
                    if (skinDetectedResultGroupModel == null)
                    {
                        skinDetectedResultGroupModel = new SkinDetectedResultGroupModel();
                        TriageInfoElements.Add(skinDetectedResultGroupModel);

                        _ = _applicationViewFactory.MessageBoxShow(this, $"File path: {imageSearchResult.GetMatchedProfile().Path}", "Skin tone found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                skinDetectedResultGroupModel.AddOrUpdate(imageSearchResult.GetMatchedProfile());
            }
        }

        private void ProcessHashSetMatches(IReadOnlyCollection<IProfileSearchResult> newHistorySearchResults)
        {
            foreach (IProfileSearchResult newHistorySearchResult in newHistorySearchResults)
            {
                if (newHistorySearchResult is IFileHashPackIoAndInfoSearchResult hashSetMatchesSearchResult)
                {
                    // Every hash-set match gets its display name rewritten, but only the first one
                    // on this page produces a message box.
                    UpdateProfileDisplayName(hashSetMatchesSearchResult);
                    if (!_isAnyFileMatchedWithBlackList)
                    {
                        ShowHashMatchInfo(hashSetMatchesSearchResult);
                    }
                }
            }
        }

        private static void UpdateProfileDisplayName(IFileHashPackIoAndInfoSearchResult fileAndHashSetInfo)
        {
            var hashSetName = fileAndHashSetInfo.GetFileHashPackIo().GetFileHashPackName();
            var filePath = fileAndHashSetInfo.GetMatchedProfile().Path;

            var displayName = string.Format(Locale.PropertiesTerms.HashSetMatchFilePath, hashSetName, filePath);
            // The matched profile is changed in place, so any view that shows this profile shows
            // the hash set name and path.
            fileAndHashSetInfo.GetMatchedProfile().DisplayName = displayName;
        }

        private void ShowHashMatchInfo(IFileHashPackIoAndInfoSearchResult fileAndHashSetInfo)
        {
            // Set before the message box is shown, so matches processed later skip the message.
            _isAnyFileMatchedWithBlackList = true;

            FileHashInfo hashes = fileAndHashSetInfo.GetFileHash();

            // Uses SHA-256 when present, otherwise SHA-1, otherwise MD5, so the strongest
            // non-empty hash is shown.
            var messageBoxHashes = !string.IsNullOrEmpty(hashes.Sha256) ? hashes.Sha256 : !string.IsNullOrEmpty(hashes.Sha1) ? hashes.Sha1 : hashes.Md5;
            var hashSetMatchReportMessage = string.Format(Locale.PropertiesTerms.FilePathAndHashValue, fileAndHashSetInfo.GetMatchedProfile().Path, Environment.NewLine, messageBoxHashes);

            _ = _applicationViewFactory.MessageBoxShow(this, hashSetMatchReportMessage, Locale.PropertiesTerms.HashMatchTitle, MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        private void OnSearchFinished(object sender, IProfileSearchResultsEventArgs args)
        {
            // Final merge, so results buffered since the last timer tick reach the UI before the
            // result is published.
            OnUpdateFoundProfilesInfo(null);

            var searchResult = args.GetProfileSearchResults();
            // Assigned through the main window dispatcher because GetNextPage and other UI code
            // read this value.
            MainWindowHelper.Invoke(() => GetTransferredResult.ProfileSearchResult = searchResult);

            // A cancelled search is stored but gets no completion message.
            if (searchResult.IsCanceled())
            {
                return;
            }

            // Elapsed time is completion time minus start time, formatted for the completion
            // message.
            var profilesSearchElapsed = searchResult.GetCompleted() - searchResult.GetStarted();
            var elapsedTimeString = TimeFormatHelper.FormatTime(profilesSearchElapsed);
            MessageBoxHelper.ShowMessageBox($"Search is completed. You can now review and export results. Profiles search elapsed: {elapsedTimeString}", "Search is completed.", MessageBoxButton.OK,
                MessageBoxImage.Information, this);
        }

        private async Task StopTriageProfileSearch()
        {
            // Does nothing once the search has stopped; otherwise it asks the user to confirm
            // exporting partial results.
            if (_profileSearcher.IsWorking())
            {
                var result = await _applicationViewFactory.MessageBoxShow(_applicationController.MessageBoxParentWindowViewModel,
                    "Profile search is not complete. Please confirm you would like to export incomplete results",
                    "Profile search is not complete",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question).ConfigureAwait(false);

                // Both No and Cancel leave the search running; only Yes cancels it.
                if (result != DialogResult.Yes)
                {
                    return;
                }

                // Because of ConfigureAwait(false), this cancellation may run off the UI thread.
                _cts.Cancel();
            }
        }
    }
}

/*
 * A wizard page that lets the user pick hash set databases and skin detection before moving on to
 * the review options page. The first time the view loads, it reads the stored descriptors into
 * _allDbs and wraps each one as a HashSetModel row in HashesDB. A tri-state select-all flag and
 * the delete button are recomputed from the rows' Checked flags. Adding and deleting go through a
 * dialog and helper calls that update _allDbs and HashesDB, and deletions are queued in
 * _descriptorsToDelete. OnNext saves settings and descriptors, applies queued deletions, processes
 * new descriptors, then copies the chosen ids and labels into the transferred result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Fennetor.Core.Analyzers;
using Fennetor.Core.Logging;
using DbRepackLib;
using EvidenceCenter.Ui.Helpers;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.Ui.Interface.ItemList;
using EvidenceCenter.Ui.WPF.Extensions;
using EvidenceCenter.Ui.WPF.Localization;
using EvidenceCenter.Ui.WPF.Model.Hash;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Helpers;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Results;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;
using Microsoft.Xaml.Behaviors.Core;
using Triage.Base.Ui.Model;
using Triage.Ui.Controller;
using Triage.Ui.ViewModel.Navigation;

namespace Triage.Ui.ViewModel.Pages {
    public class ProfileSearchOptionsViewModel : TriageNavigationMemberViewModelBase,
        IProfileSearchOptionsViewModel
    {
        /// <summary>
        /// Read from AppServices on each access; ProcessHashSets serializes the current value to
        /// XML for the persistence provider.
        /// </summary>
        static HashAnalysisSettings HashAnalysisSettings => AppServices.AnalysisSettings.HashAnalysisSettings;

        readonly INavigationMember _nextPage;

        readonly IEnhancedWindowManager _enhancedWindowManager;
        private readonly IHashsetDbSelectionViewModelFactory _hashsetDbSelectionViewModelFactory;
        /// <summary>
        /// Stays null until LoadInitialHashes runs; entries with Id zero or below are treated as
        /// new, not yet stored sets.
        /// </summary>
        private List<HashsetDescriptor> _allDbs;
        private readonly IPersistenceProvider _persistenceProvider;
        /// <summary>
        /// Filled by DeleteItem through the helper; the descriptors are only removed from storage
        /// when ProcessHashSets runs on OnNext.
        /// </summary>
        private readonly List<HashsetDescriptor> _descriptorsToDelete = new List<HashsetDescriptor>();
        private HashSetModel _selectedHashSet;
        private bool _isHashesChecked;
        private bool _isSkinDetectionChecked;
        private bool _isDeletedHashesEnabled;
        /// <summary>
        /// Null stands for a mixed state in which some rows are checked and others are not.
        /// </summary>
        private bool? _isAllChecked = false;

        /// <summary>
        /// A new command is returned on each read; running any of them recomputes the delete button
        /// and select-all state.
        /// </summary>
        public ICommand CheckStateChangedCommand => new ActionCommand(UpdateDeleteButtonState);

        public override bool IsValid => true;

        /// <summary>
        /// A new Lazy is built on each read, but it always yields the single page created in the
        /// constructor.
        /// </summary>
        public override Lazy<INavigationMember> GetNextPage => new Lazy<INavigationMember>(() => _nextPage);

        public ITaskReporterViewModel TaskReporterViewModel { get; }
        public ObservableCollection<HashSetModel> HashesDB { get; }

        public HashSetModel SelectedHashSet {
            get => _selectedHashSet;
            set => SetAndNotify(ref _selectedHashSet, value);
        }

        public bool? IsAllChecked {
            get => _isAllChecked;
            set {
                // Rows are changed only when the value actually changed and is not null, so
                // setting the mixed state leaves every row as it is.
                if (SetAndNotify(ref _isAllChecked, value) && value.HasValue) {
                    HashesDB.ForEach(hash => hash.Checked = value.Value);
                }
            }
        }

        public bool IsHashesChecked {
            get => _isHashesChecked;
            set {
                if (SetAndNotify(ref _isHashesChecked, value)) {
                    // Toggling the hash option recomputes the delete button and the select-all
                    // state.
                    UpdateDeleteButtonState();
                }
            }
        }

        public bool IsSkinDetectionChecked {
            get => _isSkinDetectionChecked;
            set => SetAndNotify(ref _isSkinDetectionChecked, value);
        }

        public bool IsDeletedHashesEnabled {
            get => _isDeletedHashesEnabled;
            set => SetAndNotify(ref _isDeletedHashesEnabled, value);
        }

        public ProfileSearchOptionsViewModel(
            IReviewTriageOptionsViewModelFactory reviewTriageOptionsViewModelFactory,
            IEnhancedWindowManager enhancedWindowManager,
            ITaskReporterViewModelFactory taskReporterViewModelFactory,
            IHashsetDbSelectionViewModelFactory hashsetDbSelectionViewModelFactory,
            IPersistenceProvider persistenceProvider,
            INavigationPanelViewModelFactory panelFactory) : base(panelFactory, TriageStep.Filter, EvidenceCenter.Ui.WPF.Localization.Locale.PropertiesTerms.ProfileSearchOptions)
        {
            _persistenceProvider = persistenceProvider;
            TaskReporterViewModel = taskReporterViewModelFactory.CreateViewModel();
            _nextPage = reviewTriageOptionsViewModelFactory.CreateViewModel();
            _enhancedWindowManager = enhancedWindowManager;
            _hashsetDbSelectionViewModelFactory = hashsetDbSelectionViewModelFactory;

            HashesDB = CollectionSynchronizationHelper.CreateEmpty<HashSetModel>();
            // Subscribed before any rows exist, so each Add in LoadInitialHashes also reruns
            // UpdateDeleteButtonState.
            HashesDB.CollectionChanged += HashesDBOnCollectionChanged;
        }

        private void HashesDBOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // After a removal the selection moves to the first remaining row, or to null when
                // the list is empty.
                SelectedHashSet = HashesDB.FirstOrDefault();
            }

            UpdateDeleteButtonState(); 
        }

        protected override async void OnFirstTimeViewLoaded() {
            base.OnFirstTimeViewLoaded();
            // Loading runs through the helper so that TaskReporterViewModel shows a "Loading data"
            // status while the descriptors are read.
            await AsyncNotificationHelper.ExecuteWithNotificationStatusAsync(
                TaskReporterViewModel, new OperationNotifier(LoadInitialHashes, "Loading data", true)
            );
        }

        private void LoadInitialHashes() {
            // Guards against adding the rows a second time if loading runs again.
            if (HashesDB.Any()) {
                return;
            }
            _allDbs = HashsetDatabasesViewModelHelper.LoadAllDescriptors().ToList();

            foreach (var dbDescriptor in _allDbs) {
                HashesDB.Add(new HashSetModel(dbDescriptor));
            }

            SelectedHashSet = HashesDB.FirstOrDefault();
        }

        private void UpdateDeleteButtonState() {
            IsDeletedHashesEnabled = HashesDB.Any(hash => hash.Checked);
            // With zero rows the previous select-all value is kept; it is still re-announced
            // below.
            if (HashesDB != null && HashesDB.Count > 0)
            {
                var allChecked = HashesDB.All(hash => hash.Checked);
                var allUnchecked = HashesDB.All(hash => !hash.Checked);

                // Example: three rows with two checked gives allChecked false and allUnchecked
                // false, so the result is null. The field is set directly because the setter would
                // push the value back onto every row.
                _isAllChecked = allChecked ? true : allUnchecked ? false : (bool?)null;
            }
            NotifyOfPropertyChange(nameof(IsAllChecked));
        }

        public async void AddNewItem() {
            var newDbControl = _hashsetDbSelectionViewModelFactory.CreateViewModel();
            // Because of ConfigureAwait(false), the code after the dialog may continue on a thread
            // other than the one that opened it.
            var (result, returnedResult) = await _enhancedWindowManager.ShowControlAsDialog(
                newDbControl, EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.DialogSizesPack.HashsetsControlSize).ConfigureAwait(false);

            // A false or null dialog result leaves everything unchanged; the "as" cast passes null
            // to the helper if the result is of another type.
            if (result == true) {
                HashsetDatabasesViewModelHelper.OnNewHashsetDbAdded(
                    returnedResult as HashSetResult, _allDbs, HashesDB);
            }
        }

        public void DeleteItem(ObservableCollection<HashSetModel> source) {
            // The helper receives _descriptorsToDelete, so removals wait until ProcessHashSets
            // runs.
            HashsetDatabasesViewModelHelper.OnDeleteHashsetDatabase(source, _allDbs, _descriptorsToDelete);
        }

        private void ProcessHashSets() {
            // The new descriptors are captured before SaveDbModel runs, so the list holds the ones
            // that were unsaved at that point.
            var newDescriptors = _allDbs.Where(db => db.Id <= 0).ToList();
            try {
                // Analysis settings are stored first, before any hash set database is written or
                // deleted.
                _persistenceProvider.HashAnalysisSettings = SerializationHelper.SerializeToXml(HashAnalysisSettings);
                HashsetDatabasesViewModelHelper.SaveDbModel(_allDbs);
                HashsetDatabasesViewModelHelper.DeleteHashSets(_descriptorsToDelete);
                if (newDescriptors.Any()) {
                    HashsetDatabasesViewModelHelper.ProcessNewDescriptors(newDescriptors);
                }
            }
            catch(Exception ex) {
                // Every failure while saving or deleting is logged and swallowed, so OnNext still
                // goes on; a hash set whose save failed has no Id and is not passed on.
                EvidenceCenterGui.Instance.Logger.LogError("Unexpected problem during Hashset DB saving", ex);
            }
        }

        public override void OnNext() {
            base.OnNext();
            ProcessHashSets();
            if (IsValid) {
                GetTransferredResult.IsSkinDetectionSelected = IsSkinDetectionChecked;
                // Reset to false so it becomes true only when hashes are chosen and at least one
                // stored id is found. Example: enabled descriptors with Ids 4 and 0 give the ids
                // [4], and the flag becomes true.
                GetTransferredResult.IsHashMatchesSelected = false;
                if (IsHashesChecked) {
                    // The selection comes from _allDbs and its IsEnabled flags, not from the
                    // Checked state of the rows in HashesDB; only stored sets (Id above zero) count.
                    var selectedHashes = _allDbs
                        .Where(hash => hash.IsEnabled && hash.Id > 0)
                        .ToList();
                    GetTransferredResult.SelectedHashSetIds = selectedHashes.Select(hash => hash.Id).ToList();
                    GetTransferredResult.SelectedHashSetLabels = selectedHashes.Select(hash => hash.Label).ToList();
                    GetTransferredResult.IsHashMatchesSelected = GetTransferredResult.SelectedHashSetIds.Any();
                }
            }
        }
    }
}

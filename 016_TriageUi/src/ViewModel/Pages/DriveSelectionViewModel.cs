/*
 * Wizard page that lists the machine's logical disks and lets the user check the ones to acquire.
 * The page is valid only while at least one drive is checked. Going Next writes the checked
 * drives' descriptions into the shared result's SourcesPaths, and going Back clears them. Each
 * activation reloads the disk list through the task reporter and re-checks every listed drive
 * whose description was stored earlier. A manual refresh re-checks the current selection in the
 * same way.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Helpers;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;
using Microsoft.Xaml.Behaviors.Core;
using Fennetor.Resources;
using EvidenceCenter.Ui.WPF.Extensions;
using EvidenceCenter.Ui.WPF.Localization.Locale;
using Triage.Base.Ui.Model;
using Triage.Ui.Controller;
using Triage.Ui.Helpers;
using Triage.Ui.Model;
using DiskDescriptionDataModel = Triage.Ui.Model.DiskDescriptionDataModel;
using Triage.Ui.ViewModel.Navigation;

namespace Triage.Ui.ViewModel.Pages
{
    public sealed class DriveSelectionViewModel : TriageNavigationMemberViewModelBase, IDriveSelectionViewModel
    {
        private readonly INavigationMember _nextPage;
        private bool _refreshVisible;

        /// <summary>
        /// A new Lazy is built on each read, but it always yields the single next page created in
        /// the constructor.
        /// </summary>
        public override Lazy<INavigationMember> GetNextPage => new Lazy<INavigationMember>(() => _nextPage);

        public ITaskReporterViewModel TaskReporterViewModel { get; }

        /// <summary>
        /// Each read creates a new ActionCommand, and the view invokes it whenever a checkbox
        /// toggles.
        /// </summary>
        public ICommand CheckedStateChangedCommand => new ActionCommand(CheckedStateChanged);

        public override bool InvalidateOnNavigate => false;
        public ObservableCollection<DiskDescriptionDataModel> DisplayList { get; }

        public bool RefreshVisible
        {
            get => _refreshVisible;
            set => SetAndNotify(ref _refreshVisible, value);
        }

        /// <summary>
        /// The whole list is replaced on each change rather than edited in place.
        /// </summary>
        private List<DiskDescriptionDataModel> _selectedDrives = new List<DiskDescriptionDataModel>();

        public DriveSelectionViewModel(IProfileSearchOptionsViewModelFactory profileSearchOptionsViewModelFactory,
            ITaskReporterViewModelFactory taskReporterViewModelFactory, INavigationPanelViewModelFactory panelFactory)
            : base(panelFactory, TriageStep.DriveSelection, PropertiesTerms.DriveSelection)
        {
            _nextPage = profileSearchOptionsViewModelFactory.CreateViewModel();
            TaskReporterViewModel = taskReporterViewModelFactory.CreateViewModel(null, false);
            DisplayList = CollectionSynchronizationHelper.CreateEmpty<DiskDescriptionDataModel>();
            IsValid = false;
        }

        public void RefreshList()
        {
            // Passing the current descriptions lets the reload check the same drives again.
            RefreshListImpl(_selectedDrives.Select(drive => drive.Description).ToList());
        }

        /// <summary>
        /// Disk enumeration runs inside the task reporter with a loading message. Because the
        /// method is async void, callers do not wait for the reload to finish.
        /// </summary>
        public async void RefreshListImpl(IReadOnlyCollection<string> selectedDrivesDescriptions = null)
        {
            await TaskReporterViewModel.ExecuteTaskAsync(
                new OperationNotifier(GetDataSource(selectedDrivesDescriptions), AddDataSourcePage.LoadingData));
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            // Restores the checks from what an earlier Next stored. SourcesPaths is null after
            // Back, so the list then loads unchecked.
            RefreshListImpl(GetTransferredResult.SourcesPaths);
        }

        private Action GetDataSource(IReadOnlyCollection<string> selectedDrivesDescriptions)
        {
            return () =>
            {
                // The list is cleared first so that repeated refreshes do not add the disks twice.
                DisplayList.Clear();
                DisplayName = AddDataSourcePage.SelectDisk;
                DiskViewMapper.MapLogicalDisks().ToList()
                    .ForEach(disk => DisplayList.Add(disk));

                RefreshVisible = true;
                // Selection and validity are reset before re-checking, so a stored drive that no
                // longer appears in the new list is silently dropped.
                _selectedDrives = new List<DiskDescriptionDataModel>();
                IsValid = false;

                // A null or empty selection leaves every drive unchecked and the page invalid.
                if (selectedDrivesDescriptions == null || !selectedDrivesDescriptions.Any())
                {
                    return;
                }

                // Example: stored descriptions {A, C} and disks A, B. A is checked and added, the
                // page becomes valid, and C is ignored because no listed disk matches it.
                foreach (var drive in DisplayList)
                {
                    if (!selectedDrivesDescriptions.Contains(drive.Description))
                    {
                        continue;
                    }

                    drive.IsChecked = true;
                    _selectedDrives.Add(drive);
                    IsValid = true;
                }
            };
        }

        private void CheckedStateChanged()
        {
            // The selection is rebuilt from every row's checkbox, not just the one that toggled.
            _selectedDrives = DisplayList.Where(drive => drive.IsChecked).ToList();
            IsValid = _selectedDrives.Any();
        }

        public override void OnBack()
        {
            GetTransferredResult.SourcesPaths = null;
            base.OnBack();
        }

        public override void OnNext()
        {
            // Drive descriptions serve as the source paths handed to the following pages.
            GetTransferredResult.SourcesPaths = _selectedDrives.Select(drive => drive.Description).ToList();
            base.OnNext();
        }
    }
}

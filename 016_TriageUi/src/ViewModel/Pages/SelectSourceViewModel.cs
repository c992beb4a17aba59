/*
 * Lets the user choose whether to triage a disk drive or a single folder. The disk button records
 * disk triage and moves to drive selection. The folder button opens a folder dialog and does
 * nothing if no folder is chosen. Otherwise it stores that folder as the only source, clears the
 * disk flag and moves to profile search options. IsValid is reset to false on the first load and
 * each time the user navigates back. Both buttons pick the next page and force navigation
 * themselves, and going back from here is disabled.
 */
using System;
using System.Windows.Input;
using Triage.Ui.ViewModel.Navigation;
using Triage.Ui.ViewModel.Pages.TriageProgress;
using Triage.Base.Ui.Results;
using Triage.Base.Ui.Model;
using Triage.Ui.Controller;
using EvidenceCenter.Ui.Helpers;
using EvidenceCenter.Ui.WPF.Localization.Locale;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces;
using Microsoft.Xaml.Behaviors.Core;


namespace Triage.Ui.ViewModel.Pages
{
    public class SelectSourceViewModel : TriageNavigationMemberViewModelBase, ISelectSourceViewModel
    {
        private readonly IDriveSelectionViewModelFactory _driveSelectionViewModelFactory;
        private readonly IProfileSearchOptionsViewModelFactory _profileSearchOptionsViewModelFactory;
        /// <summary>
        /// Set by the button handlers just before forcing navigation; GetNextPage reads it lazily.
        /// </summary>
        private INavigationMember _nextPage;

        public override bool CanGoBack => false;
        public override Lazy<INavigationMember> GetNextPage => new Lazy<INavigationMember>(() => _nextPage);

        public ICommand OnDiskDriveClickCommand => new ActionCommand(OnDiskDriveClick);
        public ICommand OnFolderClickCommand => new ActionCommand(OnFolderClick);

        public SelectSourceViewModel(IDriveSelectionViewModelFactory driveSelectionViewModelFactory,
            IProfileSearchOptionsViewModelFactory profileSearchOptionsViewModelFactory, 
            INavigationPanelViewModelFactory panelFactory)
            : base(panelFactory, TriageStep.SelectSourcePage, PropertiesTerms.SelectSource)
        {
            _driveSelectionViewModelFactory = driveSelectionViewModelFactory;
            _profileSearchOptionsViewModelFactory = profileSearchOptionsViewModelFactory;
        }

        protected override void OnFirstTimeViewLoaded()
        {
            base.OnFirstTimeViewLoaded();
            ResetPageState();
        }

        public override void OnNavigatedBack()
        {
            base.OnNavigatedBack();
            ResetPageState();
        }

        private void OnDiskDriveClick()
        {
            _nextPage = _driveSelectionViewModelFactory.CreateViewModel();
            // The flag is recorded before navigating, so later pages see disk triage selected.
            GetTransferredResult.IsDiskTriageSelected = true;
            ExecuteForceNext();
        }

        private void OnFolderClick()
        {
            var selectedPath = Fennetor.Ui.Localization.Helpers.FileDialogHelper.ShowFolderDialog(null, PropertiesTerms.OpenFolder, null);
            if (string.IsNullOrEmpty(selectedPath))
            {
                return; // No folder selected
            }

            // Replaces any earlier source list with exactly one entry, the chosen folder.
            GetTransferredResult.SourcesPaths = new[] { selectedPath };
            GetTransferredResult.IsDiskTriageSelected = false;
            _nextPage = _profileSearchOptionsViewModelFactory.CreateViewModel();
            ExecuteForceNext();
        }
        private void ResetPageState()
        {
            IsValid = false;
        }
    }
}

/*
 * Shows a summary of the chosen triage sources and hash set databases before triage starts. The
 * next page, the triage progress display, is created once in the constructor. The page is always
 * valid, has Next focused, and replaces the Next caption with the start-acquisition text. The
 * summary strings are rebuilt from the transferred result on each activation, so edits made on
 * earlier pages appear when the user returns.
 */
using System;
using Triage.Ui.Controller;
using Triage.Ui.ViewModel.Navigation;
using Triage.Ui.ViewModel.Pages.TriageProgress;
using Triage.Base.Ui.Model;
using EvidenceCenter.Ui.WPF.Localization.Locale;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces;


namespace Triage.Ui.ViewModel.Pages
{
    public class ReviewTriageOptionsViewModel : TriageNavigationMemberViewModelBase, IReviewTriageOptionsViewModel
    {
        private readonly INavigationMember _nextPage;

        private string _selectedSources;
        private string _selectedHashsetDbs;

        public override bool IsNextFocused => true;
        public override bool IsValid => true;

        public override Lazy<INavigationMember> GetNextPage => new Lazy<INavigationMember>(() => _nextPage);


        public string SelectedSources
        {
            get => _selectedSources;
            set => SetAndNotify(ref _selectedSources, value);
        }

        public string SelectedHashsetDbs
        {
            get => _selectedHashsetDbs;
            set => SetAndNotify(ref _selectedHashsetDbs, value);
        }

        public ReviewTriageOptionsViewModel(ITriageProgressDisplayViewModelFactory triageProgressDisplayViewModelFactory, INavigationPanelViewModelFactory panelFactory)
            : base(panelFactory, TriageStep.SelectSourcePage, PropertiesTerms.ReviewTriageOptions)
        {
            _nextPage = triageProgressDisplayViewModelFactory.CreateViewModel();
            // Replaces the usual Next caption, because pressing Next here starts the triage.
            base.CustomNextButtonCaption = AddDataSourcePage.StartAcquireFinishBtnText;
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            // Paths are joined with a comma and a space. For example, C:\ and D:\data give "C:\,
            // D:\data".
            SelectedSources = string.Join(", ", GetTransferredResult.SourcesPaths);
            // The hash set labels are filled in only when hash matching was selected.
            if (GetTransferredResult.IsHashMatchesSelected)
            {
                SelectedHashsetDbs = string.Join(", ", GetTransferredResult.SelectedHashSetLabels);
            }
        }
    }
}

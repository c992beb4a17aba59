/*
 * Asks whether to capture RAM before triage. Yes leads to the RAM options page and No leads
 * straight to source selection. Each click builds a fresh next page and stores it before forcing
 * navigation, because GetNextPage reads the field lazily. Going back from this page is disabled.
 */
using System;
using System.Windows.Input;
using EvidenceCenter.Ui.WPF.Localization.Locale;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces;
using Microsoft.Xaml.Behaviors.Core;
using Triage.Ui.Controller;
using Triage.Ui.ViewModel.Navigation;
using Triage.Base.Ui.Model;

namespace Triage.Ui.ViewModel.Pages
{
    public class RamOrNotRamViewModel : TriageNavigationMemberViewModelBase, IRamOrNotRamViewModel
    {
        private readonly ISelectSourceViewModelFactory _selectSourceViewModelFactory;
        private readonly IRamOptionsViewModelFactory _ramOptionsViewModelFactory;
        /// <summary>
        /// Null until the user clicks Yes or No; the click handlers assign it before forcing
        /// navigation.
        /// </summary>
        private INavigationMember nextPage;

        public override bool CanGoBack => false;
        public override Lazy<INavigationMember> GetNextPage => new Lazy<INavigationMember>(() => nextPage);

        public RamOrNotRamViewModel(ISelectSourceViewModelFactory selectSourceViewModelFactory, IRamOptionsViewModelFactory ramOptionsViewModelFactory, INavigationPanelViewModelFactory panelFactory)
            : base (panelFactory, TriageStep.RamOrNotRamPage, PropertiesTerms.RamAcquisition)
        {
            _selectSourceViewModelFactory = selectSourceViewModelFactory;
            _ramOptionsViewModelFactory = ramOptionsViewModelFactory;
        }

        public ICommand OnYesClickedCommand => new ActionCommand(OnYesClicked);
        public ICommand OnNoClickedCommand => new ActionCommand(this.OnNoClicked);

        /// <summary>
        /// The field is assigned before ExecuteForceNext, because the lazy next page reads it when
        /// navigation evaluates it.
        /// </summary>
        public void OnYesClicked()
        {
            nextPage = _ramOptionsViewModelFactory.CreateViewModel();
            ExecuteForceNext();
        }

        public void OnNoClicked()
        {
            nextPage = _selectSourceViewModelFactory.CreateViewModel();
            ExecuteForceNext();
        }
    }
}

/*
 * Base class for the triage wizard pages, built on the data-acquisition navigation member with
 * TriageOptionsResult as the result carried between pages. A subclass either gets a fresh
 * navigation panel set to its own step or, through the name-only constructor, none. The Cancel
 * button is always hidden. On the first view load the main window title is rewritten to the
 * product name plus this page's name.
 */
using EvidenceCenter.Ui.WPF.ViewModel.Events.Data;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.Ui.WPF.Extensions;
using EvidenceCenter.Ui.WPF.ViewModel;
using Triage.Base.Ui.Model;
using Triage.Base.Ui.Results;
using Triage.Ui.Controller;
using Triage.Ui.ViewModel.Pages;
using Base.Ui.WPF.Helpers;
using Fennetor.Resources;

namespace Triage.Ui.ViewModel.Navigation
{
    public abstract class TriageNavigationMemberViewModelBase : NavigationDataAcquisitionMemberViewModelBase<TriageOptionsResult>
    {
        public INavigationPanelViewModel NavigationPanel { get; }

        private readonly string _pageName;

        protected TriageNavigationMemberViewModelBase(INavigationPanelViewModelFactory panelFactory,
            TriageStep selectedTriageStep, string pageName)
        {
            // One panel is created per page instance, and it starts on the step passed in.
            NavigationPanel = panelFactory.CreateViewModel();
            NavigationPanel.SelectedTriageStep = selectedTriageStep;
            _pageName = pageName;
        }

        /// <summary>
        /// NavigationPanel stays null when this constructor is used.
        /// </summary>
        protected TriageNavigationMemberViewModelBase(string pageName)
        {
            _pageName = pageName;
        }

        public override bool IsCancelVisible => false;

        protected void ExecuteForceNext()
        {
            // Validity is forced to true before ForceNext, so a page that is not yet valid can
            // still advance.
            IsValid = true;
            ForceNext();
        }

        protected override void OnFirstTimeViewLoaded()
        {
            base.OnFirstTimeViewLoaded();
            UpdateDisplayName();
        }

        private void UpdateDisplayName()
        {
            // The title is "<product full name with build> | <page name>", sent through the
            // messenger as a display-name update event.
            MessengerHelper.Send(new MainWindowDisplayNameUpdatedEvent($"{EvidenceCenterGui.Instance.BrandManager.ProductFullNameWithBuild} | {_pageName}"));
        }
    }
}

/*
 * Runs a wizard-style dialog that keeps the visited pages in _historyList, where the first entry
 * is the root page and the active item is normally the last entry. AddPage passes the current
 * page's transferred result to the new page, activates it and appends it. Previous removes the
 * last page and reactivates the one before it. Refresh clears the history and starts again from
 * the root page. The Next button's enabled state is re-evaluated whenever the active page's
 * IsValid changes and, if the constructor flag is set, on every CommandManager requery. Cancel and
 * Finish close the dialog by sending a DialogResult whose NavigationResult is built from the
 * history, or is null when closing unsuccessfully.
 */
using Base.Ui.WPF.Extensions;
using Base.Ui.WPF.Helpers;
using Fennetor.Ui.Localization.View.Commands;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.ViewDataProvider.Results;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;
using EvidenceCenter.Ui.WPF.ViewModel.ReturnedResult;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using Base.Ui.WPF.BrandManager;
using EvidenceCenter.Ui.WPF.Localization.Locale;
using Stylet;

namespace EvidenceCenter.Ui.WPF.ViewModel.UserControls.UIElements.Frames
{
    public abstract class CustomNavigationFrameViewModel<T, R> : DialogControllableViewModelBase,
        ICustomNavigationFrameViewModel where T : class, IViewModelBase, INavigationDataAcquisitionMember<R> where R : IReturnedResult
    {
        /// <summary>
        /// Decides both the RequerySuggested subscription in the constructor and its removal in
        /// RequestToCloseTheDialog, so the two always match.
        /// </summary>
        private readonly bool _isCommandManagerAwareRequired;

        private readonly ObservableCollection<T> _historyList = new ObservableCollection<T>();
        /// <summary>
        /// Raises NextCommand's CanExecuteChanged when invoked; it comes from the out parameter of
        /// GetNextCommand.
        /// </summary>
        private readonly Action _nextCanExecuteChanged;
        private readonly ICommand _nextCommand;
        public bool ThePageHasTask => ActiveItem is IHasBackgroundTask;

        public bool IsCancelVisible => CurrentItem.IsCancelVisible;

        public string DisplayName
        {
            get
            {
                // With zero or one page this returns only the root's name, which is null when the
                // history is empty.
                if (_historyList.Count < 2)
                {
                    return _historyList.FirstOrDefault()?.DisplayName;
                }

                T currentItem = _historyList.LastOrDefault();
                string nav = (currentItem as IHaveDisplayName)?.DisplayName ?? string.Empty;

                // A page whose name equals its type's full name is shown by its 1-based position
                // instead, so the third page reads "Root | Step 3".
                if (nav.Equals(currentItem?.GetType().FullName))
                {
                    int index = _historyList.IndexOf(currentItem) + 1;
                    nav = string.Format("{0} {1}", Terms.Step, index);
                }

                if (!string.IsNullOrEmpty(nav))
                    nav = " | " + nav;

                return _historyList.FirstOrDefault()?.DisplayName + nav;
            }
        }

        private IHasBackgroundTask PageWithBackgroundTask => ActiveItem as IHasBackgroundTask;

        protected CustomNavigationFrameViewModel(bool isCommandManagerAwareRequired = true)
        {
            _isCommandManagerAwareRequired = isCommandManagerAwareRequired;
            // Every push, pop or clear of the history refreshes the title.
            _historyList.CollectionChanged += (sender, args) => OnPropertyChanged("DisplayName");
            _nextCommand = ButtonCommandsHelper.Navigation.GetNextCommand(this, out _nextCanExecuteChanged);
            if (isCommandManagerAwareRequired) CommandManager.RequerySuggested += CommandManagerOnRequerySuggested;
        }

        /// <summary>
        /// Moves the IsValid listener from the outgoing page to the incoming one, so only the
        /// active page can re-enable Next.
        /// </summary>
        protected sealed override void ChangeActiveItem(ViewDataProvider.Interfaces.IViewModelBase newItem, bool closePrevious)
        {
            if (ActiveItem != null) ((INotifyPropertyChanged)ActiveItem).PropertyChanged -= RootMember_IsValidChanged;
            base.ChangeActiveItem(newItem, closePrevious);
            if (ActiveItem != null) ((INotifyPropertyChanged)ActiveItem).PropertyChanged += RootMember_IsValidChanged;
        }

        private void CommandManagerOnRequerySuggested(object sender, EventArgs e)
        {
            _nextCanExecuteChanged();
        }

        private void CancelCurrentTaskIfAny()
        {
            var currentTaskPage = PageWithBackgroundTask;
            // Only pages implementing IHasBackgroundTask are cancelled; the trace line is written
            // either way.
            if (currentTaskPage != null) currentTaskPage.TokenSource.Cancel();
            Trace.WriteLine("Running task is cancelled");
        }

        /// <summary>
        /// Null stays null, but an active item of another type throws InvalidCastException.
        /// </summary>
        private T CurrentItem => ((T)ActiveItem);

        /// <summary>
        /// Adds new page in WizardControl
        /// </summary>
        /// <param name="rootMember">IHaveDisplayName & IViewModelBase interface are appropriate</param>
        public virtual void AddPage(INavigationMember rootMember)
        {
            // Pages that are not of type T are ignored silently.
            if (!(rootMember is T member))
            {
                return;
            }

            // The previous page must be read before ActiveItem is replaced, or its result could
            // not be passed on.
            T prevMember = CurrentItem;
            if (prevMember != null)
            {
                member.UpdateOptions(prevMember.GetTransferredResult);
            }

            ActiveItem = (IViewModelBase)rootMember;

            if (!member.IsActive)
            {
                member.Activate();
            }

            _historyList.Add(member);
            // Lets a page trigger Next or Back from its own code, going through the same checks as
            // the buttons.
            rootMember.ForceNext = () => NextCommand.Execute(rootMember);
            rootMember.ForceBack = () => OnPreviousClick(rootMember);
        }

        INavigationMember GetPreviousPage(Type arg)
        {
            // Matches the exact runtime type and not subclasses; returns null when no page
            // matches.
            return _historyList.FirstOrDefault(member => member.GetType() == arg);
        }
        
        private void RootMember_IsValidChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes are ignored so that Next is not re-evaluated on every edit.
            if (!"IsValid".Equals(e.PropertyName)) return;
            ManualPropertyRefreshOverride();
            _nextCanExecuteChanged();
        }

        #region Commands

        public ICommand NextCommand => _nextCommand;

        //Command which allows to come back to previous page
        public ICommand PreviousCommand => new RelayCommand<INavigationMember>(OnPreviousClick, _canPrevious);

        bool _canPrevious(INavigationMember mem)
        {
            // IndexOf is -1 for a page outside the history and 0 for the root, so Back stays
            // disabled in both cases.
            return _historyList.IndexOf(CurrentItem) > 0 && mem.CanGoBack;
        }

        void OnPreviousClick(INavigationMember member)
        {
            if (CurrentItem != null)
            {
                // OnBack can veto the step by setting PreventBack; the flag is reset so that the
                // next attempt is not blocked as well.
                CurrentItem.OnBack();
                if (CurrentItem.PreventBack)
                {
                    CurrentItem.PreventBack = false;
                    return;
                }
            }

            // The task is cancelled before the page leaves the history, so work on an abandoned
            // page stops.
            CancelCurrentTaskIfAny();
            _historyList.Remove(CurrentItem);
            ActiveItem = _historyList.Last();
            CurrentItem.OnNavigatedBack();
        }

        /// <summary>
        /// Command which allows to close dialog, cancel DS creation.
        /// </summary>
        public ICommand CancelCommand => new RelayCommand<INavigationMember>(OnCancelClick);

        private void OnCancelClick(INavigationMember member)
        {
            // OnBeforeCancel runs first, so the page sees it even in tutorial mode and can still
            // set PreventCancel.
            if (member != null) member.OnBeforeCancel();

            if (TutorialHelper.IsTutorialMode)
            {
                TutorialHelper.CancelTutorial();
                return;
            }

            if (member != null && member.PreventCancel) return;

            CancelCurrentTaskIfAny();
            RequestToCloseTheDialog(false);
        }

        /// <summary>
        /// Command which allows to close dialog
        /// </summary>
        public ICommand FinishCommand => new RelayCommand<INavigationMember>(OnFinishClick, _canFinish);

        private void OnFinishClick(INavigationMember member)
        {
            CurrentItem?.OnFinish();

            // OnFinish may set CanBeClosed to false, which keeps the dialog open.
            bool result = CurrentItem is {CanBeClosed: false};
            if (result) return;
            IsValid = true;
            RequestToCloseTheDialog(true);
        }

        bool _canFinish(INavigationMember mem)
        {
            // This brand skips validation and leaves Finish always enabled.
            if (BrandManager.IsIncidentInvestigations) return true;
            return mem != null && ((IViewModelBase)mem).IsValid && mem.IsFinishingPage;
        }

        public ICommand RefreshCommand => new RelayCommand<INavigationMember>(OnRefreshClick, _canRefresh);

        private void OnRefreshClick(INavigationMember member)
        {
            CancelCurrentTaskIfAny();
            // The root is captured before Clear. AddPage then sees the old active page as
            // CurrentItem and passes that page's result to the root.
            var firstPage = _historyList.FirstOrDefault();
            _historyList.Clear();
            AddPage(firstPage);
        }

        bool _canRefresh(INavigationMember mem)
        {
            return _historyList.IndexOf(CurrentItem) > 0;
        }

        #endregion

        public override void OnWindowClosing()
        {
            // The current page handles closing before the base class does.
            if (CurrentItem is IDialogControllable dialogPage)
                dialogPage.OnWindowClosing();
            base.OnWindowClosing();
        }

        void RequestToCloseTheDialog(bool isSuccessful)
        {
            // IsValid is set before ExtractResult is read, so a cancelled dialog sends a null
            // result.
            IsValid = isSuccessful;
            if (_isCommandManagerAwareRequired) CommandManager.RequerySuggested -= CommandManagerOnRequerySuggested;
            MessengerHelper.Send(new DialogResult(ExtractResult as NavigationResult, InstanceGuid), ModelGuid);
        }

        /// <summary>
        /// The result wraps the whole page history, not only the last page.
        /// </summary>
        public override IReturnedResult ExtractResult => IsValid == false 
            ? null 
            : new NavigationResult(_historyList);

        public override DialogWindowButtonsType DialogWindowButtonsType => DialogWindowButtonsType.NextFinishCancel;
    }
}

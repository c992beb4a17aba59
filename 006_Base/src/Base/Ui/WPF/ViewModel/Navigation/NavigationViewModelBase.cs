/*
 * Wizard-style view model that walks pages supplied by a NavigationMemberIterator and shows the
 * current page as ActiveItem. SetUp must run first, because CanNext and the execute handlers use
 * the iterator it creates. Forward moves go through SetActive, backward moves assign ActiveItem
 * directly, and each move refreshes IsFinish from the iterator. Finishing or cancelling sends a
 * DialogResult through MessengerHelper, keyed by ModelGuid.
 */
using System;
using System.Linq;
using Base.Ui.WPF.Helpers;
using EvidenceCenter.Ui.WPF.ViewModel;
using EvidenceCenter.Ui.WPF.ViewModel.Common;
using EvidenceCenter.Ui.WPF.ViewModel.ReturnedResult;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces;
using Fennetor.Ui.Localization.View.Commands;
using Stylet;
using IViewModelBase = EvidenceCenter.ViewDataProvider.Interfaces.IViewModelBase;

namespace Base.Ui.WPF.ViewModel.Navigation
{
    public abstract class NavigationViewModelBase : ViewModelBase
    {
        private NavigationMemberIterator _navigationIterator;
        public bool IsFinish
        {
            get => _isFinish;
            set => SetAndNotify(ref _isFinish, value);
        }

        private bool _isFinish;

        protected NavigationViewModelBase()
        {
            DisplayName = "Navigation";
        }

        public void SetUp(Lazy<INavigationMember> rootPage)
        {
            _navigationIterator = new NavigationMemberIterator(rootPage);
            SetActive(_navigationIterator.Current.Value);
            // ActiveItem is cast through object to IScreen so that the frame's title is taken from
            // the root page.
            DisplayName = ((IScreen)(object)ActiveItem).DisplayName;
        }

        /// <summary>
        /// UpdateOptionsFromPreviousPage runs before ActiveItem is replaced, so the new page
        /// receives the page it follows.
        /// </summary>
        private void SetActive(INavigationMember nextPage)
        {
            // ForceBack lets a page step the wizard back on its own, as the Back command would.
            nextPage.ForceBack = () => { ExecuteBack(null); };
            nextPage.UpdateOptionsFromPreviousPage(ActiveItem);
            ActiveItem = (IViewModelBase)nextPage;
            IsFinish = _navigationIterator.IsFinish;
        }

        private RelayCommand<object> _backToStartCommand;

        public RelayCommand<object> BackToStartCommand =>
            _backToStartCommand ?? (_backToStartCommand = new RelayCommand<object>(ExecuteBackToStart, CanBackToStart));

        private bool CanBackToStart(object parameter)
        {
            return _navigationIterator?.CanBackToStart ?? false;
        }

        private void ExecuteBackToStart(object parameter)
        {
            // Going back assigns ActiveItem directly, so the ForceBack and options that were set
            // when the page was first shown stay as they were.
            if(_navigationIterator.BackToStart() is { } nextPage)
                ActiveItem = (IViewModelBase)nextPage.Value;
            IsFinish = _navigationIterator.IsFinish;
        }

        private RelayCommand<object> _backCommand;

        public RelayCommand<object> BackCommand =>
            _backCommand ?? (_backCommand = new RelayCommand<object>(ExecuteBack, CanBack));

        private bool CanBack(object parameter)
        {
            return _navigationIterator?.CanBack ?? false;
        }

        private void ExecuteBack(object parameter)
        {
            if(_navigationIterator.Back() is { } nextPage)
                ActiveItem = (IViewModelBase)nextPage.Value;
            IsFinish = _navigationIterator.IsFinish;
        }

        private RelayCommand<object> _nextCommand;

        public RelayCommand<object> NextCommand =>
            _nextCommand ?? (_nextCommand = new RelayCommand<object>(ExecuteNext, CanNext));

        private bool CanNext(object par)
        {
            // On the last page the button stays enabled when the iterator allows finishing;
            // executing it then finishes instead of advancing.
            if(_navigationIterator.CanNext)
                return true;
            return _navigationIterator.CanFinish;
        }

        private void ExecuteNext(object par)
        {
            if(_navigationIterator.CanNext)
            {
                var nextPage = _navigationIterator.Next();
                
                if (nextPage != null)
                {
                    SetActive(nextPage.Value);
                }
            }
            else
            {
                // Finish action here.
                var list = _navigationIterator.TraveledPath;
                // Each visited page contributes its ExtractResult in visiting order, which gives
                // the list carried by the successful DialogResult.
                var resultList = list.Select(navigationMember => ((IViewModelBase)navigationMember.Value).ExtractResult).ToList();
                MessengerHelper.Send(new DialogResult(true, resultList), ModelGuid);
            }
        }

        private RelayCommand<object> _cancelCommand;
        public RelayCommand<object> CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand<object>(ExecuteCancel, CanCancel));

        private static bool CanCancel(object parameter)
        {
            return true;
        }

        private void ExecuteCancel(object parameter)
        {
            // The iterator is told about the cancel before a false result with no data is sent.
            _navigationIterator.OnCancel();
            MessengerHelper.Send(new DialogResult(false, null), ModelGuid);
        }
    }
}

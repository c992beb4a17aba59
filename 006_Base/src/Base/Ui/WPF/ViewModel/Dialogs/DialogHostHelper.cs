/*
 * Hands out increasing window ids and finds the open DialogHostView whose view model's active item
 * has a given instance guid.
 */
using Base.Ui.WPF.View.Dialogs;
using EvidenceCenter.Ui.WPF.ViewModel;
using System;
using System.Linq;

namespace Base.Ui.WPF.ViewModel.Dialogs
{
    public static class DialogHostHelper
    {
        private static readonly object _nextIdLock = new object();

        private static int _nextId;
        public static int GetNextUniqueWindowId()
        {
            lock (_nextIdLock)
            {
                // The lock makes the pre-increment atomic, so concurrent callers get distinct ids;
                // the first id returned is 1.
                return ++_nextId;
            }
        }

        public static DialogHostView GetDialogWithFollowingContentGuid(Guid contentInstanceGuid)
        {
            return System.Windows.Application.Current.
                Windows
                .OfType<DialogHostView>()
                .SingleOrDefault(window =>
                {
                    if(window.DataContext is not ViewModelBase viewModelBase)
                        return false;

                    return viewModelBase.ActiveItem.InstanceGuid == contentInstanceGuid;
                });
        }
    }
}

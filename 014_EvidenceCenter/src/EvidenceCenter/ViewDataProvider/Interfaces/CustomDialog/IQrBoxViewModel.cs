/*
 * View model contract for a dialog that shows a data string with a display name and a description,
 * closes on request, and raises WindowManuallyClosed as its own closing signal.
 */
using System;
using System.ComponentModel;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.Interfaces.CustomDialog
{
    public interface IQrBoxViewModel : IViewModelBase, INotifyPropertyChanged, IDialogControllable
    {
        event EventHandler WindowManuallyClosed;

        void Show(string data, string displayName, string description);
        void Close();
    }
}

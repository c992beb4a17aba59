/*
 * Error dialog view model contract: SetControl supplies the exception, a details text and an
 * ErrorType, and ResizeDialog reports size changes to the dialog host. ErrorType lists three error
 * kinds.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    public interface IDetailedErrorViewModel : IViewModelBase, INotifyPropertyChanged, IDialogControllable
    {
        void SetControl(Exception innerException, string errorDetails, ErrorType errorType);

        event EventHandler<DialogResizeEventArgs> ResizeDialog;
    }

    public enum ErrorType
    {
        Recoverable,
        Fatal,
        Error
    }
}

/*
 * View model for the dialog shown once an acquisition task starts. It holds three settable strings
 * for the source, the source message and the task message, plus dialog control and change
 * notification.
 */
using System.ComponentModel;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface IAcquireTaskStartedViewModel : IViewModelBase, INotifyPropertyChanged, IDialogControllable
    {
        string AcquireSource { get; set; }
        string ToTaskMessage { get; set; }

        string AcquireSourceMessage { get;  set; }
    }
}

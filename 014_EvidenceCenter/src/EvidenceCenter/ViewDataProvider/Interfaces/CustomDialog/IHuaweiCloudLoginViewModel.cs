/*
 * View model contract for a login dialog that raises property-change notifications and can be
 * driven as a dialog; InitLogin takes an email and a password.
 */
using System.ComponentModel;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.Interfaces.CustomDialog
{
    public interface IHuaweiCloudLoginViewModel : IViewModelBase, INotifyPropertyChanged, IDialogControllable
    {
        void InitLogin(string email, string password);
    }
}

/*
 * View model contract for a dialog that chooses a verification method; InitChoice supplies the
 * method names to offer as a list of strings.
 */
using System.Collections.Generic;
using System.ComponentModel;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.Interfaces.CustomDialog.Microsoft365
{
    public interface IMicrosoft365VerificationMethodViewModel : IViewModelBase, INotifyPropertyChanged, IDialogControllable
    {
        void InitChoice(List<string> verificationMethods);
    }
}

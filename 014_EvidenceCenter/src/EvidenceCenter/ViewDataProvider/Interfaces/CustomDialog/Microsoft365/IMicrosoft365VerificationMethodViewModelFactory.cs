/*
 * Factory that builds the verification-method view model from the list of available method names.
 */
using System.Collections.Generic;

namespace EvidenceCenter.ViewDataProvider.Interfaces.CustomDialog.Microsoft365
{
    public interface IMicrosoft365VerificationMethodViewModelFactory
    {
        IMicrosoft365VerificationMethodViewModel CreateViewModel(List<string> availableMethods);
    }
}

/*
 * Dialog result contract that reports the chosen verification method, typed by the
 * global-namespace Microsoft365VerificationMethod.
 */
using EvidenceCenter.ViewDataProvider.Results;

namespace EvidenceCenter.ViewDataProvider.Interfaces.CustomDialog.Microsoft365
{
    public interface IMicrosoft365VerificationMethodReturnedResult : IReturnedResult
    {
        global::Microsoft365VerificationMethod ChosenVerificationMethod { get; }    
    }
}

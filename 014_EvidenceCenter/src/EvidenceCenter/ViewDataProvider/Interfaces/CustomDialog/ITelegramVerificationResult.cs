/*
 * Dialog result contract that carries a verification code as a string.
 */
using EvidenceCenter.ViewDataProvider.Results;

namespace EvidenceCenter.ViewDataProvider.Interfaces.CustomDialog
{
    public interface ITelegramVerificationResult : IReturnedResult
    {
        string VerificationCode { get; }
    }
}

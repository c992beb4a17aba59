using System.Collections.Generic;
using Base.ViewDataProvider.Results;
using EvidenceCenter.ViewDataProvider.Results;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Decrypt
{
    /// <summary>
    /// What the brute-force (password recovery) dialog hands back: whether the user confirmed it,
    /// and the results of its pages.
    /// </summary>
    public class BruteForceDialogResult : DialogResultBase
    {
        public BruteForceDialogResult(bool dialogSuccessful, IReadOnlyCollection<IReturnedResult> result)
            : base(dialogSuccessful, result)
        {
        }
    }
}

/*
 * Adds no logic of its own: both constructors pass their arguments unchanged to DialogResultBase,
 * either a success flag with returned results or a navigation result with a sender Guid.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.ViewDataProvider.Results;
using Base.ViewDataProvider.Results;

namespace EvidenceCenter.Ui.WPF.ViewModel.ReturnedResult
{
    public class DialogResult : DialogResultBase
    {
        public DialogResult(bool dialogSuccessful, IReadOnlyCollection<IReturnedResult> result) : base(dialogSuccessful, result)
        {
        }

        public DialogResult(NavigationResult result, Guid senderInstanceGuid) : base(result, senderInstanceGuid)
        {
        }
    }
}

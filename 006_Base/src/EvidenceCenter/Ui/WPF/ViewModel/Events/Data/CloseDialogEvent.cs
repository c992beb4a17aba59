/*
 * Message object holding one dialog instance Guid, set in the constructor and read-only
 * afterwards.
 */
using System;

namespace EvidenceCenter.Ui.WPF.ViewModel.Events.Data
{
    public class CloseDialogEvent
    {
        public CloseDialogEvent(Guid guid)
        {
            DialogInstanceGuid = guid;
        }

        public Guid DialogInstanceGuid { get; }
    }
}

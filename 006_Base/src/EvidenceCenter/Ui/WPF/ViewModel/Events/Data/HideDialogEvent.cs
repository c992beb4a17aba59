/*
 * Message object holding one dialog instance Guid, assigned in the constructor and exposed through
 * a getter-only property.
 */
using System;

namespace EvidenceCenter.Ui.WPF.ViewModel.Events.Data
{
    public class HideDialogEvent
    {
        public HideDialogEvent(Guid guid)
        {
            DialogInstanceGuid = guid;
        }

        public Guid DialogInstanceGuid { get; }
    }
}

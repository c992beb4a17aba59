/*
 * Message object holding an instance Guid; only the constructor assigns its private setter within
 * this class.
 */
using System;

namespace EvidenceCenter.Ui.WPF.ViewModel.Events.Data
{
    public class WindowClosedEvent
    {
        public Guid InstanceGuid { get; private set; }

        public WindowClosedEvent(Guid instanceGuid)
        {
            InstanceGuid = instanceGuid;
        }
    }
}

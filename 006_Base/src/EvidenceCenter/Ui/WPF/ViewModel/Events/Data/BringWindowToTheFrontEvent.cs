/*
 * Immutable message carrying a sender Guid, which is new Guid() when no argument is given.
 */
using System;

namespace EvidenceCenter.Ui.WPF.ViewModel.Events.Data
{
    public class BringWindowToTheFrontEvent
    {
        public BringWindowToTheFrontEvent(Guid senderGuid = new Guid())
        {
            SenderInstanceGuid = senderGuid;
        }

        public Guid SenderInstanceGuid { get; }
    }
}

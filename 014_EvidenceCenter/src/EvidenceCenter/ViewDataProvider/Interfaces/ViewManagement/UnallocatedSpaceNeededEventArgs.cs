/*
 * Carries no data; raising the event is the whole message.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    public class UnallocatedSpaceNeededEventArgs : EventArgs
    {
    }
}

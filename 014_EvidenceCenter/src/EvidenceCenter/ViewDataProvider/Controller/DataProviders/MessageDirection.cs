/*
 * Message direction; Incoming is 0, so an unset value reads as incoming.
 */
using System.Diagnostics.CodeAnalysis;

namespace EvidenceCenter.ViewDataProvider.Controller.DataProviders
{
    public enum MessageDirection
    {
        Incoming,

        Outcoming,
    }
}

/*
 * Pairs an action to run with a status text that describes it.
 */
using System;

namespace EvidenceCenter.Launcher.Helpers
{
    public interface IOperationNotifier
    {
        Action Operation { get; }
        string Status { get; }
    }
}

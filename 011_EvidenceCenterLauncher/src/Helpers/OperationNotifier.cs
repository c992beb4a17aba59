/*
 * Immutable holder for an action to run, together with its status text and wait-cursor flag. The
 * flag defaults to true, and MaxPercentage is always 0.
 */
using System;

namespace EvidenceCenter.Launcher.Helpers
{
    public class OperationNotifier : IOperationNotifier
    {
        public OperationNotifier(Action operation, string status, bool showWaitCursor = true)
        {
            Operation = operation;
            Status = status;
            ShowWaitCursor = showWaitCursor;
            MaxPercentage = 0;
        }

        public Action Operation { get; }
        public string Status { get; }
        public bool ShowWaitCursor { get; }

        public int MaxPercentage { get; }
    }
}

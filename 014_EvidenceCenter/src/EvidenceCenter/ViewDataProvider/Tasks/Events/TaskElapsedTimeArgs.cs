/*
 * Event data carrying the elapsed time as an already formatted string; it is set once, in the
 * constructor, and read-only afterwards.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Tasks.Events
{
    public class TaskElapsedTimeArgs : EventArgs
    {
        private string _elapsedTimeStr;

        public string ElapsedTimeStr
        {
            get => _elapsedTimeStr;
            private set => _elapsedTimeStr = value;
        }

        public TaskElapsedTimeArgs(string elapsedTimeStr)
        {
            ElapsedTimeStr = elapsedTimeStr;
        }
    }
}

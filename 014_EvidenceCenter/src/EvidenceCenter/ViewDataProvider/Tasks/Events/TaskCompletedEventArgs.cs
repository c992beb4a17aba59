using System;

namespace EvidenceCenter.ViewDataProvider.Tasks.Events
{
    /// <summary>
    /// Carries the reporter of the finished task. It is set once, at construction.
    /// </summary>
    public class TaskCompletedEventArgs : EventArgs
    {
        private ITaskReporter _task;
        
        public ITaskReporter Task
        {
            get => _task;
            private set => _task = value;
        }

        public TaskCompletedEventArgs(ITaskReporter task)
        {
            Task = task;
        }
    }
}

/*
 * Event data naming the task reporter whose task completed; its setter is private, so the reporter
 * is fixed at construction.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Tasks.Events
{
    public class TaskCompletedEventArgs : EventArgs
    {
        private ViewModels.ITaskReporter _task;
        
        public ViewModels.ITaskReporter Task
        {
            get => _task;
            private set => _task = value;
        }

        public TaskCompletedEventArgs(ViewModels.ITaskReporter task)
        {
            Task = task;
        }
    }
}

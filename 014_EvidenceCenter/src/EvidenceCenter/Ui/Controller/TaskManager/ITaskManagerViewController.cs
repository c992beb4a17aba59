/*
 * Controls a task manager view through Start and Stop, loads every task as a read-only list, and
 * raises ClearViewRequired and TasksChanged events, the latter with state-change arguments.
 */
using EvidenceCenter.Ui.View.TaskManagerView;
using System;
using System.Collections.Generic;

namespace EvidenceCenter.Ui.Controller.TaskManager
{
    public interface ITaskManagerViewController : IDisposableBase
    {
        event EventHandler ClearViewRequired;
        event EventHandler<TaskStateChangedArgs> TasksChanged;

        Int32 LastUpdateTimeMs { get; }

        void Stop();

        void Start();

        IReadOnlyList<ITaskData> LoadAllTasks();
    }
}

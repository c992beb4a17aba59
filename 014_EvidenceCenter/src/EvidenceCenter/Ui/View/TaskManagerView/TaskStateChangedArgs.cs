/*
 * Event arguments that carry task view models paired with their new view state; the constructor
 * keeps the given list reference, which NewTaskStates returns as it is.
 */
using System;
using System.Collections.Generic;

namespace EvidenceCenter.Ui.View.TaskManagerView {
    public class TaskStateChangedArgs : EventArgs {
        private readonly IList<Tuple<IProcessingTaskViewModel, TaskViewState>> taskStateChanges;

        public IList<Tuple<IProcessingTaskViewModel, TaskViewState>> NewTaskStates {
            get { return taskStateChanges; }
        }

        public TaskStateChangedArgs(IList<Tuple<IProcessingTaskViewModel, TaskViewState>> taskStates) {
            taskStateChanges = taskStates;
        }
    }
}

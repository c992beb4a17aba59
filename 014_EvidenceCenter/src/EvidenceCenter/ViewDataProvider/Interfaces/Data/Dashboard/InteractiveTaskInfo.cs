/*
 * Holds the bindable state of one interactive task (its id, the disk it belongs to, progress,
 * status and a select command), and each setter goes through SetAndNotify from the base class so
 * views bound to it are kept current.
 */
using System.Windows.Input;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data.Dashboard
{
    public class InteractiveTaskInfo: NotifyPropertyChangedBase
    {
        private int _id;
        public int Id
        {
            get => _id;
            set => SetAndNotify(ref _id, value);
        }

        private int _diskId;
        public int DiskId
        {
            get => _diskId;
            set => SetAndNotify(ref _diskId, value);
        }
        private int _progress;
        public int Progress
        {
            get => _progress;
            set => SetAndNotify(ref _progress, value);
        }
        /// <summary>
        /// The status type is Tasks.Enums.TaskStatus from this program, not the framework's task
        /// status.
        /// </summary>
        private Tasks.Enums.TaskStatus _status;
        public Tasks.Enums.TaskStatus Status
        {
            get => _status;
            set => SetAndNotify(ref _status, value);
        }

        private System.Action _selectItem;

        private ICommand selectItemCommand;
        public ICommand SelectItemCommand
        {
            get => selectItemCommand;
            set => SetAndNotify(ref selectItemCommand, value);
        }
    }
}

/*
 * Wraps each EcTaskProgress snapshot as a bindable node in a parent/child task tree for the view.
 * The constructor copies the fixed identity fields, then calls Update, which later snapshots call
 * again to refresh status, progress, timing and cancellability. All reads of ChildTasks go through
 * the lock object handed to the constructor. Pending state flows upward: a leaf sets its own
 * IsPending, then asks its parent to recompute it from the children. Check and expand changes
 * cascade to children or raise events only while the node is visible.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

using Fennetor.Core.Helpers;
using Fennetor.IO;
using Fennetor.Resources;

using EvidenceCenter.Base;
using EvidenceCenter.Base.Engine;
using EvidenceCenter.Base.Messages;
using EvidenceCenter.ViewDataProvider.Data;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.Tasks
{
    public class TaskInfoModel : NotifyPropertyChangedBase, ITaskInfoModel, global::Base.ViewDataProvider.Interfaces.ViewManagement.Selection.ISelectable
    {
        /// <summary>
        /// Raised from two places with different meanings for the bool: the IsChecked setter passes
        /// the check value, the IsVisible setter passes the new visibility. Both only fire for
        /// countable, checked, visible nodes.
        /// </summary>
        public event EventHandler<bool> CheckStateChanged;
        public event EventHandler<bool> ExpandStateChanged;

        public int Id { get; protected set; }
        public Guid Guid { get; protected set; }

        public int ParentTaskId { get; protected set; }
        public DateTime EnqueueTime { get; protected set; }
        private int _diskId;

        public int DiskId
        {
            get => _diskId;
            protected set => SetAndNotify(ref _diskId, value);
        }
        public DateTime StartTime { get; set; }
        public ThreadPriority Priority { get; protected set; }
        public long ElapsedMilliseconds { get; protected set; }
        public int AlternationIndex { get; set; }
        public TaskInfoModel Parent { get; set; }
        private TaskStatus _taskStatus;
        public TaskStatus TaskStatus
        {
            get => _taskStatus;
            set => SetAndNotify(ref _taskStatus, value);
        }
        public Subject Subject { get; }
        private int _searchRequestId;
        public int SearchRequestId
        {
            get => _searchRequestId;
            set => SetAndNotify(ref _searchRequestId, value);
        }
        private int _profileId;

        public int ProfileId
        {
            get => _profileId;
            private set => SetAndNotify(ref _profileId, value);
        }
        private int _reportId;
        public int ReportId
        {
            get => _reportId;
            private set => _reportId = value;
        }

        private string _targetFilePath;

        public string TargetFilePath
        {
            get => _targetFilePath;
            private set => SetAndNotify(ref _targetFilePath, value);
        }

        private string _logFileName;

        public string LogFileName
        {
            get => _logFileName;
            protected set => SetAndNotify(ref _logFileName, value);
        }

        private CheckItemDelayedAction _checkItemDelayedAction;

        public CheckItemDelayedAction CheckItemDelayedAction
        {
            get => _checkItemDelayedAction;
            set => _checkItemDelayedAction = value;
        }

        /// <summary>
        /// True for a top-level task (ParentTaskId of -1) on a positive DiskId with a Custom or
        /// UserInput subject, or for any task that is Pending, whatever its other fields.
        /// </summary>
        public bool IsInteractive
        {
            get => (DiskId > 0 && ParentTaskId == -1 &&
                       (Subject == Subject.Custom || Subject == Subject.UserInput)) ||
                   TaskStatus == TaskStatus.Pending;
        }

        private bool _isVisible;
        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                // Events fire only when visibility actually changes. A checked node that becomes
                // hidden reports false, so listeners can drop it from their counts, and true when
                // it reappears.
                if (SetAndNotify(ref _isVisible, value))
                {
                    if (_isChecked == true && IsCountable)
                    {
                        CheckStateChanged?.Invoke(this, value);
                    }

                    if (_isExpanded)
                    {
                        ExpandStateChanged?.Invoke(this, value);
                    }
                }
            }
        }
        private string _taskName;
        public string TaskName
        {
            get => _taskName;
            set => SetAndNotify(ref _taskName, value);
        }

        private int _lastProgress;
        public int LastProgress
        {
            get => _lastProgress;

            set => SetAndNotify(ref _lastProgress, value);
        }

        private string _status;
        public string LastOperation
        {
            get => _status;
            set => SetAndNotify(ref _status, value);
        }

        private string _start;

        public string Start
        {
            get => _start;
            set => SetAndNotify(ref _start, value);
        }

        private string _elapsed;

        public string Elapsed
        {
            get => _elapsed;

            set => SetAndNotify(ref _elapsed, value);
        }

        private bool _hasChildTasks;
        public bool HasChildTasks
        {
            get => _hasChildTasks;

            set => SetAndNotify(ref _hasChildTasks, value);
        }

        private bool _isPending;
        public bool IsPending
        {
            get => _isPending;
            set
            {
                // IsConfigurable is recomputed only when IsPending changes. Only a pending leaf
                // becomes configurable. A pending parent never does because it has children.
                if (SetAndNotify(ref _isPending, value))
                {
                    IsConfigurable = value && !HasChildrenTaskModels();
                }
            }
        }

        private bool _isConfigurable;
        public bool IsConfigurable
        {
            get => _isConfigurable;

            private set => SetAndNotify(ref _isConfigurable, value);
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;

            set => SetAndNotify(ref _isSelected, value);
        }

        private bool _isExpanded;
        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                // Expand changes of hidden nodes are not reported. The IsVisible setter reports
                // them later, once the node becomes visible.
                if (SetAndNotify(ref _isExpanded, value))
                {
                    if (_isVisible)
                        ExpandStateChanged?.Invoke(this, value);
                }
            }
        }

        private bool _isCancellable;
        public bool IsCancellable
        {
            get => _isCancellable;

            set => SetAndNotify(ref _isCancellable, value);
        }

        private bool? _isChecked = false;
        public bool? IsChecked
        {
            get => _isChecked;

            set
            {
                // A task that cannot be cancelled is forced to false whatever value is assigned. A
                // null (indeterminate) value is stored, but it does not cascade or raise an event.
                var ischecked = IsCancellable ? value : new bool?(false);
                if (SetAndNotify(ref _isChecked, ischecked) && ischecked.HasValue)
                {
                    lock (_tasksSyncObj)
                    {
                        // Each child receives the same value and applies its own cancellability
                        // rule, so finished children stay unchecked while the rest follow the
                        // parent.
                        ChildTasks?.ForEach(task => { task.IsChecked = new bool?(ischecked.Value); });
                    }
                    if (IsVisible && IsCountable)
                    {
                        CheckStateChanged?.Invoke(this, ischecked.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps each check from being counted twice. With a parent of three children, the children
        /// count and the parent does not. With a parent of one child, the parent counts and the
        /// child does not. A node with no parent and no children counts.
        /// </summary>
        public bool IsCountable
        {
            get
            {
                lock (_tasksSyncObj)
                {
                    if (Parent != null)
                    {
                        return Parent.ChildTasks != null && Parent.ChildTasks.Count > 1;
                    }
                    return ChildTasks == null || ChildTasks.Count <= 1;
                }
            }
        }

        private ObservableCollection<TaskInfoModel> _childTasks;
        public ObservableCollection<TaskInfoModel> ChildTasks
        {
            get => _childTasks;
            set => SetAndNotify(ref _childTasks, value);
        }

        public IReadOnlyList<TaskInfoModel> QueryAllCancellableChildrenTaskModels()
        {
            IReadOnlyList<TaskInfoModel> result;
            QueryChildrenTaskModels(task => task.IsCancellable, out result);
            return result;
        }

        /// <summary>
        /// Copies the filtered children into a new list under the lock, so callers can iterate the
        /// result without holding it. The list is empty, never null, when there are no children.
        /// The return value is its count.
        /// </summary>
        public int QueryChildrenTaskModels(Func<TaskInfoModel, bool> filter, out IReadOnlyList<TaskInfoModel> childrenTasks)
        {
            childrenTasks = null;
            var taskCount = 0;
            lock (_tasksSyncObj)
            {
                if (ChildTasks != null && ChildTasks.Count > 0)
                {
                    childrenTasks = ChildTasks.Where(filter).ToList();
                    taskCount = childrenTasks.Count;
                }
                else
                {
                    childrenTasks = new List<TaskInfoModel>();
                }
            }
            return taskCount;
        }

        public IReadOnlyList<TaskInfoModel> QueryAllChildrenTaskModels()
        {
            IReadOnlyList<TaskInfoModel> result;
            QueryChildrenTaskModels(task => true, out result);
            return result;
        }

        public bool HasChildrenTaskModels()
        {
            bool result;
            lock (_tasksSyncObj)
            {
                result = ChildTasks != null && ChildTasks.Count > 0;
            }
            return result;
        }

        private bool IsAnyChildrenTaskModelComply(Func<TaskInfoModel, bool> predicate)
        {
            bool result;
            lock (_tasksSyncObj)
            {
                // HasChildrenTaskModels takes the same lock again. This nesting is allowed because
                // a C# lock is re-entrant on the thread that already holds it.
                result = HasChildrenTaskModels() && ChildTasks.Any(predicate);
            }
            return result;
        }

        public bool IsAnyChildrenTaskModelCancellable()
        {
            return IsAnyChildrenTaskModelComply(task => task.IsCancellable);
        }

        public bool IsAnyChildrenTaskModelVisible()
        {
            return IsAnyChildrenTaskModelComply(childTask => childTask.IsVisible);
        }

        private readonly object _tasksSyncObj;

        /// <summary>
        /// tasksSyncObj becomes the lock guarding ChildTasks reads and the check cascade.
        /// contextMenuItems runs with this before Update, so only the identity fields set above are
        /// filled when the factory sees the node.
        /// </summary>
        public TaskInfoModel(TaskInfoModel parent, EcTaskProgress item,
            object tasksSyncObj,
            Func<TaskInfoModel, IList<ViewDataProvider.Interfaces.ViewManagement.IMenuButtonItemModel>> contextMenuItems)
        {
            Id = item.Id;
            Parent = parent;
            Priority = item.Priority;
            TaskName = item.DescriptionArgs;
            Subject = item.Subject;
            // Throws if item.Guid does not hold a valid Guid value, which stops construction
            // before Update runs.
            Guid = new Guid(item.Guid);
            EnqueueTime = item.EnqueueTime;
            ParentTaskId = item.ParentTaskId;
            _tasksSyncObj = tasksSyncObj;
            ContextMenus = contextMenuItems?.Invoke(this);

            Update(item);
        }

        private static string GetLogPath(EcTaskProgress item)
        {
            return Path.Combine(Configuration.CaseDataRootDir, item.DataDirName);
        }


        private static string FormatElapsedTimespan(EcTaskProgress task)
        {
            // Hours are floored from TotalHours rather than wrapped at 24. For example, 90,061,000
            // ms gives 25 hours, 1 minute and 1 second, formatted as "25:01:01".
            var elapsed = new TimeSpan(task.ElapsedMilliseconds * TimeSpan.TicksPerMillisecond);
            return string.Format("{0}:{1:D2}:{2:D2}", Math.Floor(elapsed.TotalHours), elapsed.Minutes, elapsed.Seconds);
        }

        private void SetLastOperationAndProgress(EcTaskProgress item)
        {
            int lastProgress = item.Progress;
            string lastStatus = item.Status;
            // The item's own status text is kept only for an in-progress task that has one.
            // Otherwise Localization builds the message and may also adjust the progress through
            // the ref argument.
            if (item.State == TaskStatus.InProgress && !string.IsNullOrEmpty(lastStatus))
            {
                lastStatus = Localization.RemoveErrorIfPaused(lastStatus);
            }
            else
            {
                lastStatus = Localization.GetStatusMessage(item, ref lastProgress);
            }
            LastProgress = lastProgress;
            LastOperation = lastStatus;
        }

        public void Update(EcTaskProgress updateInfo)
        {
            DiskId = updateInfo.DiskId;
            StartTime = updateInfo.StartTime;
            TaskStatus = updateInfo.State;

            SetLastOperationAndProgress(updateInfo);

            Elapsed = FormatElapsedTimespan(updateInfo);

            ElapsedMilliseconds = updateInfo.ElapsedMilliseconds;

            // Only Pending, InProgress and Paused tasks can be cancelled. Any other state ends
            // cancellability on the next update.
            IsCancellable = TaskStatus == TaskStatus.Pending || TaskStatus == TaskStatus.InProgress ||
                            TaskStatus == TaskStatus.Paused;

            var @checked = IsChecked;
            // Re-assigning the current check runs the setter again after cancellability may have
            // changed. A task that just finished is unchecked and its children follow. An
            // unchanged cancellable value causes no notification.
            IsChecked = IsCancellable ? @checked : new bool?(false);
            SearchRequestId = updateInfo.SearchRequestID;
            ProfileId = updateInfo.ProfileId;
            ReportId = updateInfo.ReportId;
            TargetFilePath = updateInfo.TargetFilePath;

            // LogFileName and Start are filled only by the first update that finds them empty.
            // Later snapshots do not change them, even if StartTime moves, until
            // UpdateCultureDependentState reformats Start.
            if (string.IsNullOrEmpty(LogFileName))
                LogFileName = GetLogPath(updateInfo);

            if (string.IsNullOrEmpty(Start))
                Start = DateTimeFormatter.Format(StartTime, string.Empty);

            // Must run after TaskStatus is set above, because the pending flag is derived from the
            // new status.
            UpdateIsPendingChildState(TaskStatus);
        }

        public void UpdateIsPendingParentState()
        {
            // A parent is pending while any child is pending. Its IsConfigurable then stays false
            // because it has children.
            IsPending = IsAnyChildrenTaskModelComply(task => task.IsPending);
        }

        public void UpdateCultureDependentState()
        {
            Start = DateTimeFormatter.Format(StartTime, string.Empty);
        }

        protected void UpdateIsPendingChildState(TaskStatus status)
        {
            // Parents skip this step. Their pending state comes only from their children through
            // UpdateIsPendingParentState, not from their own status.
            if (HasChildrenTaskModels())
                return;

            IsPending = status == Base.TaskStatus.Pending;
            // Propagates one level up. That parent has children, so it never calls upward itself
            // from this path.
            Parent?.UpdateIsPendingParentState();
        }

        public IList<ViewDataProvider.Interfaces.ViewManagement.IMenuButtonItemModel> ContextMenus { get; }
    }
}

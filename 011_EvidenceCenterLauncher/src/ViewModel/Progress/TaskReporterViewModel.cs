/*
 * Runs a batch of operations on a background task while exposing bindable progress: a step count,
 * status text, visibility and an indeterminate flag. The execute methods store the operations and
 * build one unstarted task per operation. They also build an outer task that starts those tasks in
 * order and waits for all of them, then hide progress when it ends. IsValid, read through
 * IsTaskResultOk, turns true only when every operation completes. TokenSource is read while the
 * tasks are built, so SetTokenSource must run first.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EvidenceCenter.Launcher.Helpers;

namespace EvidenceCenter.Launcher.ViewModel.Progress
{
    public sealed class TaskReporterViewModel : SimpleViewModelBase, ITaskReporterViewModel
    {
        private int _progressMaximum = 100;
        private TaskStatus _progressBarStatus;
        private int _progressValue;
        private bool _isProgressIntermediate;
        private bool _progressVisible;
        private IOperationNotifier[] _initialTasksForLoading;

        public TaskStatus ProgressBarStatus
        {
            get { return _progressBarStatus; }
            set { SetAndNotify(ref _progressBarStatus, value); }
        }
        public int ProgressValue
        {
            get { return _progressValue; }
            set { SetAndNotify(ref _progressValue, value); }
        }
        public int ProgressMaximum
        {
            get => _progressMaximum;
            set => SetAndNotify(ref _progressMaximum, value);
        }
        public bool IsIndeterminate
        {
            get => _isProgressIntermediate;
            set => SetAndNotify(ref _isProgressIntermediate, value);
        }
        public bool ProgressVisible
        {
            get { return _progressVisible; }
            set { SetAndNotify(ref _progressVisible, value); }
        }
        public IProgress<int> Progress { get; }

        private string _status;

        public TaskReporterViewModel()
        {
            // Progress<int> runs ReportProgress on the synchronization context captured here, so
            // reports from the worker loop reach ProgressValue on the constructing thread when one
            // exists.
            Progress = new Progress<int>(ReportProgress);
            ReportProgress(0);
            IsValid = false;
        }

        public void ReportProgress(int value)
        {
            ProgressValue = value;
        }

        private Task LoadDataWithProgressAsync(bool sequentially = false)
        {
            Status = "Initializing process";
            // With no operations the method returns null instead of a task; both execute methods
            // check for that and skip starting anything.
            if (_initialTasksForLoading == null || _initialTasksForLoading.Length < 1)
            {
                ProgressVisible = false;
                return null;
            }

            var tasks = _initialTasksForLoading.ToList();
            var tasksToLoad = tasks.Select(oper => new Task(oper.Operation, TokenSource.Token)).ToList();

            return new Task(() =>
            {
                ProgressVisible = true;
                ProgressMaximum = tasks.Count;
                // A single operation gives a maximum of 1, so the bar switches to indeterminate
                // rather than jumping straight to full.
                IsIndeterminate = ProgressMaximum <= 1;

                for (var i = 0; i < tasks.Count; ++i)
                {
                    var oper = tasks[i];
                    Status = oper.Status;

                    // Reported before the operation starts: with three operations the values are
                    // 1, 2 and 3 against a maximum of 3.
                    Progress?.Report(i + 1);

                    var task = tasksToLoad[i];
                    task.Start();

                    // In sequential mode a failing operation throws from Wait here, outside the
                    // try below, so the outer task faults and IsValid stays false.
                    if (sequentially)
                    {
                        task.Wait();
                    }
                }
                try
                {
                    // A faulted or cancelled operation surfaces as AggregateException, which is
                    // swallowed, leaving IsValid false.
                    Task.WaitAll(tasksToLoad.ToArray());
                    IsValid = true;
                }
                catch (AggregateException)
                {
                }
                finally
                {
                    ProgressVisible = false;
                }
            });
        }

        public void SetLoadingActions(params IOperationNotifier[] loadingActions)
        {
            _initialTasksForLoading = loadingActions;
        }

        public async void ExecuteTask(params IOperationNotifier[] operations)
        {
            SetLoadingActions(operations);
            var task = LoadDataWithProgressAsync(true);
            if (task == null)
            {
                return;
            }
            task.Start();
            // The continuation hides progress whether the outer task succeeded or faulted, and
            // awaiting it does not rethrow the outer task's exception.
            await task.ContinueWith(p => ProgressVisible = false);
        }

        public Task ExecuteTaskAsync(params IOperationNotifier[] operations)
        {
            SetLoadingActions(operations);
            Task task = LoadDataWithProgressAsync(true);
            if (task == null)
            {
                return Task.FromResult(0);
            }
            task.Start();
            return task.ContinueWith(p => ProgressVisible = false);
        }

        public void ResetProgress()
        {
            ReportProgress(0);
        }
        public void SetTokenSource(CancellationTokenSource tokenSource)
        {
            TokenSource = tokenSource ?? new CancellationTokenSource();
        }

        public string Status
        {
            get => _status;
            set => SetAndNotify(ref _status, value);
        }
        public CancellationTokenSource TokenSource { get; private set; }
        public bool IsTaskResultOk => IsValid;
        public void ValueChanged() { }
    }
}

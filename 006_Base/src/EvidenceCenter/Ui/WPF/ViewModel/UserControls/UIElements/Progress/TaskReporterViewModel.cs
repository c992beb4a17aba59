/*
 * Runs a set of operation notifiers in the background and exposes their progress, status text and
 * overall success to a progress dialog. ExecuteTaskAsync starts SetAndRunTasks and, in parallel, a
 * 50 ms timer that makes the bar visible only if loading is still running by then. When both
 * finish, OnFinished hides the bar and, if ShouldCloseDialog is set, waits until the view has
 * first loaded before requesting close. Operations are split by whether their group is sequential,
 * and sub-operations are handled recursively. SetTokenSource supplies the cancellation token that
 * every run passes to its operations.
 */
using EvidenceCenter.Ui.WPF.ViewModel.Events.Data;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.ViewDataProvider.Tasks.Enums;
using TaskStatus = EvidenceCenter.ViewDataProvider.Tasks.Enums.TaskStatus;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Fennetor.Core.Logging;
using EvidenceCenter.Ui.WPF.Localization;
using EvidenceCenter.Ui.WPF.Localization.Locale;

namespace EvidenceCenter.Ui.WPF.ViewModel.UserControls.UIElements.Progress;

public class TaskReporterViewModel : DialogControllableViewModelBase, ITaskReporterViewModel
{
    /// <summary>
    /// A load that completes within this many milliseconds never makes the progress bar visible.
    /// </summary>
    private const int DisplayingDelayMs = 50;
    private TaskStatus _progressBarStatus;
    private int _progressValue;
    private int _progressMaximum = 100;
    private bool _isIntermediate;
    private bool _progressVisible;
    private string _status = PropertiesTerms.Loading;

    /// <summary>
    /// Set once the view has first loaded; OnFinished blocks on it so that closing is not requested
    /// for a view that is not shown yet.
    /// </summary>
    private readonly ManualResetEvent _onLoadedManualResetEvent = new(false);

    public TaskStatus ProgressBarStatus
    {
        get => _progressBarStatus;
        set => SetAndNotify(ref _progressBarStatus, value);
    }

    public int ProgressValue
    {
        get => _progressValue;
        set => SetAndNotify(ref _progressValue, value);
    }

    public int ProgressMaximum
    {
        get => _progressMaximum;
        set => SetAndNotify(ref _progressMaximum, value);
    }

    public bool IsIndeterminate
    {
        get => _isIntermediate;
        set => SetAndNotify(ref _isIntermediate, value);
    }

    public bool ProgressVisible
    {
        get => _progressVisible;
        set => SetAndNotify(ref _progressVisible, value);
    }

    public IProgress<int> Progress => _progress;
    private readonly IProgress<int> _progress;

    public TaskReporterViewModel()
    {
        // Progress<T> posts each report to the synchronization context captured here, so
        // construction context decides which thread updates ProgressValue.
        _progress = new Progress<int>(ReportProgress);
        ReportProgress(0);
        // Stays false until a run finishes with a successful cumulative state.
        IsValid = false;
    }
    public void ReportProgress(int value) => ProgressValue = value;

    private bool _forcedIntermediate;

    public bool ForcedIndeterminate
    {
        get => _forcedIntermediate;
        set
        {
            // Setting the flag to false changes nothing else; setting it to true also forces
            // indeterminate mode and clears ForcedProgress.
            SetAndNotify(ref _forcedIntermediate, value);
            if (!_forcedIntermediate)
            {
                return;
            }
            IsIndeterminate = true;
            ForcedProgress = false;
        }
    }

    private bool _forcedProgress;
    public bool ForcedProgress
    {
        get => _forcedProgress;
        set
        {
            // Setting the flag to true switches to determinate mode and clears
            // ForcedIndeterminate.
            SetAndNotify(ref _forcedProgress, value);
            if (!_forcedProgress)
            {
                return;
            }
            ForcedIndeterminate = false;
            IsIndeterminate = false;
        }
    }

    private Task SetAndRunTasks(params IOperationNotifier[] tasks)
    {
        var state = new CumulativeOperationState();
        var logger = AppServices.PrimaryStore;
        var taskCount = tasks.Length;
        // With an empty array no task runs and IsValid keeps its previous value.
        if (taskCount > 0)
        {
            return Task.Run(async () =>
                {
                    try
                    {
                        // ForcedProgress counts operations on a bar with one step each.
                        // ForcedIndeterminate is consumed here and reset to a 0..100 bar.
                        // Otherwise the bar spins and shows the first status.
                        if (ForcedProgress)
                        {
                            ProgressMaximum = taskCount;
                        }
                        else if (ForcedIndeterminate)
                        {
                            IsIndeterminate = false;
                            ForcedIndeterminate = false;
                            ProgressMaximum = 100;
                            ProgressValue = 0;
                        }
                        else
                        {
                            IsIndeterminate = true;
                            ForcedProgress = false;
                            Status = tasks[0].Status;
                        }
                            

                        // Every task in the returned collection has already completed, so reading
                        // Result does not block; the per-operation state lists are flattened into
                        // one cumulative state.
                        state.AddStateRange((await GroupOperationsAndRunTheirTasks(tasks, logger).ConfigureAwait(false)).SelectMany(task => task.Result));

                        // After a normal run the maximum becomes the task count, and one task
                        // keeps the bar indeterminate.
                        if (!ForcedProgress)
                        {
                            ProgressMaximum = taskCount;
                            IsIndeterminate = ProgressMaximum <= 1;
                        }
                    }
                    catch (AggregateException e)
                    {
                        logger.LogError(
                            $"Running task error within {string.Join("\n", tasks.Select(oper => oper.Status))}", e);
                    }
                    finally
                    {
                        // Runs even when an exception escapes, so IsValid always reflects the
                        // states collected before the failure.
                        IsValid = state.IsSuccessful;
                    }
                },
                TokenSource.Token);
        }
        return Task.CompletedTask;

    }

    private Task SetAndRunDisplayingTask(Task loadingTask)
        => Task.Delay(DisplayingDelayMs).ContinueWith(task =>
        {
            // Checked only once after the delay; the bar stays hidden if loading already
            // completed.
            if (!loadingTask.IsCompleted)
            ProgressVisible = true;
        }, TaskContinuationOptions.RunContinuationsAsynchronously);

    private async Task<IReadOnlyCollection<Task<IReadOnlyCollection<IOperationState>>>>
        GroupOperationsAndRunTheirTasks(IEnumerable<IOperationNotifier> tasks, IBasicLogger logger)
    {
        var tasksToWait = new List<Task<IReadOnlyCollection<IOperationState>>>();
        // Ordering by the boolean key puts non-sequential operations first, so they are all
        // started before the sequential ones run one by one.
        foreach (var group in tasks.GroupBy(o => o.Group.IsSequential).OrderBy(g => g.Key))
        {
            await RunGroupedTasks(group, tasksToWait, logger).ConfigureAwait(false);
        }
        // Non-sequential tasks are not awaited in RunGroupedTasks, so this is where they are
        // finally awaited.
        await Task.WhenAll(tasksToWait.ToArray()).ConfigureAwait(false);
        return tasksToWait;
    }

    private async Task RunGroupedTasks(
        IGrouping<bool, IOperationNotifier> group,
        List<Task<IReadOnlyCollection<IOperationState>>> tasksToWait,
        IBasicLogger logger)
    {
        var currentTasks = group.ToList();
        var sequential = group.Key;
        var count = currentTasks.Count;
        // The counter restarts for each group: two parallel operations and one sequential one
        // report 1, 2, then 1 again.
        var progress = 0;
        foreach (var operation in currentTasks)
        {
            var task = GetTaskWithSubOperations(operation, logger, sequential);
            tasksToWait.Add(task);
            Status = operation.Status;
            // Reported before awaiting, so the value counts operations started, not finished.
            Progress?.Report(progress + 1);
            if (sequential)
            {
                await task.ConfigureAwait(false);
            }
            progress++;
        }
    }

    private async Task<IReadOnlyCollection<IOperationState>> GetTaskWithSubOperations(
        IOperationNotifier operation,
        IBasicLogger logger,
        bool sequential)
    {
        // A leaf operation is run itself; a composite one only runs its sub-operations and puts
        // its own current State first in the result.
        if (!operation.SubOperations.Any())
        {
            var state = await operation.SafelyRunOperationAsync(TokenSource.Token, logger).ConfigureAwait(false);
            // Forces the rest of the method to resume asynchronously even if the operation
            // completed synchronously.
            await Task.Yield();
            return new[] { state };
        }
        var tasks = await GroupOperationsAndRunTheirTasks(operation.SubOperations, logger).ConfigureAwait(false);
        return tasks.SelectMany(task => task.Result).Prepend(operation.State).ToList();
    }

    public bool ShouldCloseDialog { get; set; }

    public void ForceShowProgress(bool forceValue) => ProgressVisible = forceValue;

    /// <summary>
    /// Fire-and-forget entry point for callers that do not await the run.
    /// </summary>
    public async void ExecuteTask(params IOperationNotifier[] operations) => await ExecuteTaskAsync(operations).ConfigureAwait(false);

    public Task ExecuteTaskAsync(params IOperationNotifier[] operations)
    {
        // Only the loading task is returned, so an awaiting caller may resume before OnFinished
        // has hidden the bar or closed the dialog.
        GetOverallTask(operations, out var loadingTask).ContinueWith(_ => { OnFinished(); },
            TaskContinuationOptions.RunContinuationsAsynchronously);
        return loadingTask;
    }

    private Task GetOverallTask(IOperationNotifier[]? operations, out Task loadingTask)
    {
        // Null or empty input completes at once, and OnFinished still runs through the
        // continuation.
        if (operations is not { Length: > 0 })
        {
            loadingTask = Task.CompletedTask;
            return loadingTask;
        }

        loadingTask = SetAndRunTasks(operations);
        var delayTask = SetAndRunDisplayingTask(loadingTask);
        return Task.WhenAll(loadingTask, delayTask);
    }

    private void OnFinished()
    {
        if (ShouldCloseDialog)
        {
            // Blocks the continuation thread until OnFirstTimeViewLoaded signals the event.
            _onLoadedManualResetEvent.WaitOne();
            RequestClose();
        }
        ProgressVisible = false;
    }

    public void UpdateProgress(string operation, int percentsCompleted)
    {
        // The operation text is used as a key and localized before display.
        Status = operation.GetLocalizedPropertiesTerm();
        ReportProgress(percentsCompleted);
    }

    /// <summary>
    /// A null argument is replaced by a new source, so TokenSource is non-null after this call.
    /// </summary>
    public void SetTokenSource(CancellationTokenSource? tokenSource) => TokenSource = tokenSource ?? new CancellationTokenSource();

    public string Status
    {
        get => _status;
        set => SetAndNotify(ref _status, value);
    }
    public CancellationTokenSource? TokenSource { get; private set; }

    public bool IsTaskResultOk => IsValid;

    protected override void OnFirstTimeViewLoaded()
    {
        try
        {
            base.OnFirstTimeViewLoaded();
        }
        finally
        {
            // Signalled in finally so a throwing base handler cannot leave OnFinished waiting
            // forever.
            _onLoadedManualResetEvent.Set();
        }
    }

    public override void Receive(CultureEvent message)
    {
        // Writes the backing field directly, so no change notification is raised for Status before
        // the base class handles the culture change.
        _status = PropertiesTerms.Loading;
        base.Receive(message);
    }

    public override DialogWindowButtonsType DialogWindowButtonsType => default;
}

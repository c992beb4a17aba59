using System;
using System.Diagnostics.CodeAnalysis;
using EvidenceCenter.Base.UI.Options.Analyzers;
using Fennetor.Core.Tasks;
using EvidenceCenter.ViewDataProvider.Tasks.Events;

#nullable disable

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Cloud
{
    /// <summary>
    /// Contract for a tool that runs one acquisition at a time for the add-data-source wizard and
    /// reports log text, elapsed time and completion through events.
    /// </summary>
    public interface IAcquisitionTool : ITasksProgressPresenter
    {
        event EventHandler<MessageEventArgs> LogTextReady;

        bool HasRunningTasks();

        /// <summary>
        /// Blocks the caller until the running task has finished after cancellation, so it should
        /// not be called on a thread the task itself needs.
        /// </summary>
        void CancelCurrentTaskAndWaitCompleted();

        /// <summary>
        /// Lets a task keep running after the wizard closes, without reporting to wizard controls
        /// that no longer exist.
        /// </summary>
        void DisconnectCurrentTaskFromWizardUi();

        /// <summary>
        /// Starts an acquisition with the wizard's options; the standalone flag and the returned job
        /// are passed through as they stand, and taskProgress receives progress.
        /// </summary>
        IJob StartAcquisitionTask(ITasksProgressPresenter taskProgress, SearchHistoriesOptionsBase wizardOptions, bool standalone);

        event EventHandler<TaskElapsedTimeArgs> TaskElapsedTimeChanged;

        event EventHandler<TaskCompletedEventArgs> AcquisitionCompleted;
    }
}

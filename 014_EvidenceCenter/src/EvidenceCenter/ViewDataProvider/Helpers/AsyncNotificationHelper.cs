/*
 * Runs operations while showing their progress, either through a task reporter supplied by the
 * caller or, when none is given, through a loading window dialog. That dialog comes from the
 * window manager resolved through the GUI's dependency injection resolver. The generic overload
 * wraps a synchronous function as one operation and returns its value.
 */
using System;
using System.Threading.Tasks;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;

namespace EvidenceCenter.ViewDataProvider.Helpers
{
    public static class AsyncNotificationHelper
    {
        public static Task ExecuteWithNotificationStatusAsync(ITaskReporterViewModel taskReporter, params IOperationNotifier[] operations)
        {
            if (taskReporter == null)
            {
                return CreateAndDisplayTaskReporterInWindow(operations);
            }

            return taskReporter.ExecuteTaskAsync(operations);
        }

        public static async Task<T> ExecuteWithNotificationStatusAsync<T>(Func<T> action, string status)
        {
            T result = default(T);
            // The lambda writes into the captured local, so result holds the action's value only
            // after the awaited task completes. ConfigureAwait(false) lets the code after the
            // await resume outside the calling context.
            await CreateAndDisplayTaskReporterInWindow(new OperationNotifier(() => result = action(), status, true, default(OperationGroup))).ConfigureAwait(false);
            return result;
        }

        private static Task CreateAndDisplayTaskReporterInWindow(params IOperationNotifier[] operations)
        {
            return EvidenceCenterGui.Instance.DependencyInjectionResolver.GetTypeInstance<IEnhancedWindowManager>().ShowLoadingWindowDialog(operations);
        }
    }
}

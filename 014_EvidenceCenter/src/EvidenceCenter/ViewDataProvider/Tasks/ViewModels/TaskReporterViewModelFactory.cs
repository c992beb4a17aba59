/*
 * Builds task reporter view models. Each call takes an instance from the injected delegate, sets
 * its dialog-closing flag, then hands it the token source, which is null unless one is given.
 */
using System;
using System.Threading;

namespace EvidenceCenter.ViewDataProvider.Tasks.ViewModels
{
    public class TaskReporterViewModelFactory : ITaskReporterViewModelFactory
    {
        private readonly Func<ITaskReporterViewModel> _taskReporterViewModelPrimitiveFactory;

        public TaskReporterViewModelFactory(Func<ITaskReporterViewModel> taskReporterViewModelPrimitiveFactory)
        {
            _taskReporterViewModelPrimitiveFactory = taskReporterViewModelPrimitiveFactory;
        }

        public ITaskReporterViewModel CreateViewModel(CancellationTokenSource tokenSource = null,
            bool shouldCloseDialog = false)
        {
            // Whether each call yields a new instance depends on the delegate passed to the
            // constructor.
            var viewModel = _taskReporterViewModelPrimitiveFactory();
            viewModel.ShouldCloseDialog = shouldCloseDialog;
            viewModel.SetTokenSource(tokenSource);
            return viewModel;
        }
    }
}

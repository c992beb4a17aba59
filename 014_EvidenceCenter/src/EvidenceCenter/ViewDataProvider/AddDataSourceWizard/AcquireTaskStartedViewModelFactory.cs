/*
 * Builds a task-started view model by calling the injected delegate, then fills in its source,
 * state message and task message text from the arguments.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public class AcquireTaskStartedViewModelFactory: IAcquireTaskStartedViewModelFactory
    {
        private readonly Func<IAcquireTaskStartedViewModel> _func;

        public AcquireTaskStartedViewModelFactory(Func<IAcquireTaskStartedViewModel> func)
        {
            _func = func;
        }

        public IAcquireTaskStartedViewModel CreateViewModel(string acquireSource = null, string acquisitionStateMessage = null, string taskMessage = null)
        {
            // All three arguments default to null, so any argument the caller leaves out sets the
            // matching property on the new view model to null.
            IAcquireTaskStartedViewModel vm = _func();
            vm.AcquireSource = acquireSource;
            vm.AcquireSourceMessage = acquisitionStateMessage;
            vm.ToTaskMessage = taskMessage;

            return vm;
        }
    }
}

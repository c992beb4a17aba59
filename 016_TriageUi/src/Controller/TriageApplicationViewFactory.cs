/*
 * Resolves each requested view type from the global bootstrapper's container.
 */
using Base.Ui.WPF;

namespace Triage.Ui.Controller;

    public class TriageApplicationViewFactory : ApplicationViewFactory
    {
        public override T GetTypeInstance<T>()
        {
            return BaseBootstrapper.Instance.GetContainer.Get<T>();
        }
    }

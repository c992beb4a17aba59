using EvidenceCenter.Ui.Interface.ItemList;
using Fennetor.Core.Logging;

namespace Base.Ui.WPF.Helpers
{
    /// <summary>
    /// What the WPF base reads from the running application: its logger and its settings, the
    /// persistence provider bound in the application's container.
    /// </summary>
    public static class App
    {
        public static IBasicLogger GetLogger()
        {
            return LogProvider.GetLogger();
        }

        public static IPersistenceProvider Settings => DependencyInjectionHelper.GetTypeInstance<IPersistenceProvider>();
    }
}

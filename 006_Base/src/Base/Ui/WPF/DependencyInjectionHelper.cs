/*
 * Resolves types from the bootstrapper's container, and returns null before any bootstrapper
 * exists.
 */
namespace Base.Ui.WPF;

public static class DependencyInjectionHelper
{
    public static T GetTypeInstance<T>() where T : class => BaseBootstrapper.Instance?.GetContainer.Get<T>();
}

/*
 * Exposes DependencyInjectionHelper's static lookup through the injectable
 * IDependencyInjectionResolver interface.
 */
using EvidenceCenter.Ui.Interface;

namespace Base.Ui.WPF;

public class DependencyInjectionResolver : IDependencyInjectionResolver
{
    public T GetTypeInstance<T>() where T : class => DependencyInjectionHelper.GetTypeInstance<T>();
}

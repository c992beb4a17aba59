/*
 * A resolver that returns null for every requested type, because T is constrained to a class and
 * default(T) of a class is null.
 */
using EvidenceCenter.Ui.Interface;

namespace Base.ViewDataProvider.Interfaces.Data
{
	public class ChildProcessDependencyInjectionResolver : IDependencyInjectionResolver
	{
		public T GetTypeInstance<T>() where T : class
		{
			return default(T);
		}
	}
}

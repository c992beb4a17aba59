/*
 * Resolves an instance of a requested type, where T must be a class.
 */
namespace EvidenceCenter.Ui.Interface
{
	public interface IDependencyInjectionResolver
	{
		T GetTypeInstance<T>() where T : class;
	}
}

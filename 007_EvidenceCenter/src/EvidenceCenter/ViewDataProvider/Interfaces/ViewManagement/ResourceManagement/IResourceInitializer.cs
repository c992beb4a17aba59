/*
 * A single call with no arguments and no return value that initializes resources.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ResourceManagement
{
	public interface IResourceInitializer
	{
		void InitializeResources();
	}
}

/*
 * Adds in-memory storage of options by name on top of the options saver, and in-memory loads
 * return a plain object.
 */
namespace Base.ViewDataProvider.Options
{
	public interface IRemoteOptionsSaver : IOptionsSaver
	{
		object LoadOptionFromMemory(string name);
		void StoreOptionInMemory<T>(string name, T option);
	}
}

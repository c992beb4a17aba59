/// <summary>
/// A profile source whose list of file extensions the registry's entries extend before a search.
/// </summary>
public interface IExtraInfoProvider
{
    ExtensionListBase GetHandle();
}

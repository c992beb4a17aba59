/// <summary>
/// Base of the components that run a profile search.
/// </summary>
public abstract class SearchComponent
{
}

/// <summary>
/// A disk a worker is told to process; IProcessInitializable.RegisterSingleSource takes it or its
/// Id.
/// </summary>
public interface IDiskSource : IKeyAbstraction
{
}

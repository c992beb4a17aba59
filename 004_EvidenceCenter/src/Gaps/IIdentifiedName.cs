/// <summary>
/// Stored row known by its id and shown by its name.
/// </summary>
public interface IIdentifiedName : IIdentified2
{
    string Name { get; }
}

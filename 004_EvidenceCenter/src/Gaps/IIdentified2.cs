/// <summary>
/// Stored row known by its id.
/// </summary>
public interface IIdentified2
{
    int Id { get; }
}

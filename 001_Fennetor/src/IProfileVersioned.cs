/// <summary>
/// Marks the analyzers whose results depend on their version.
/// </summary>
public interface IProfileVersioned
{
}

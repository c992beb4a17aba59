/// <summary>
/// Marks the analyzers that choose which profiles they read.
/// </summary>
public interface IProfileFilter
{
}

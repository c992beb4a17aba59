/// <summary>
/// Marks the analyzers that are set up with the profile source whose profiles they read.
/// </summary>
public interface IProfileSearchable
{
}

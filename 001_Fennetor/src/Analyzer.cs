/// <summary>
/// Marks the analyzers that read the data of the profiles a profile source found.
/// </summary>
public interface Analyzer
{
}

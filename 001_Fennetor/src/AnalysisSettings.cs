/// <summary>
/// Marks the tasks whose settings a profile session is run with.
/// </summary>
public interface AnalysisSettings
{
}

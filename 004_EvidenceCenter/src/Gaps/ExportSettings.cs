/// <summary>
/// Body of a background job: runs with the job's progress reporter and returns the job's result.
/// </summary>
public delegate object ExportSettings(ILogSource context);

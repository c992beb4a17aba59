/// <summary>
/// The work of a background job: it runs with the job's progress reporter as its log source and
/// returns the job's result data.
/// </summary>
public delegate object ExportSettings(ILogSource context);

/// <summary>
/// Reports the stage a task is at and how far it went, in percent.
/// </summary>
public delegate void ProgressCallback(string operationName, int percents);

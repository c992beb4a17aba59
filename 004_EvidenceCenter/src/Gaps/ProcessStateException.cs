using System;

/// <summary>
/// Thrown when a process wrapper is started while it runs, or stopped while it is not running.
/// </summary>
public class ProcessStateException : InvalidOperationException
{
    public ProcessStateException(string message)
        : base(message)
    {
    }
}

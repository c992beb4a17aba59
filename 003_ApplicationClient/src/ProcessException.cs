using System;

/// <summary>
/// Thrown by the worker host when a message from the client can't be carried out.
/// </summary>
[Serializable]
public class ProcessException : Exception
{
	public ProcessException(string message)
		: base(message)
	{
	}
}

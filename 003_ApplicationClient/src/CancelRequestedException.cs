using System;

/// <summary>
/// Thrown when the user asked to stop a running operation; handlers treat it as a cancellation,
/// not as a failure.
/// </summary>
[Serializable]
public class CancelRequestedException : Exception
{
	public CancelRequestedException()
	{
	}
}

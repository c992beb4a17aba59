using System;

/// <summary>A stored time value that converts to a <see cref="DateTime"/>.</summary>
public interface ITimestamped
{
    DateTime GetTimestamp();
}

/*
 * A name with its creation, modification and access times in UTC.
 */
using System;

public interface IFileTimes
{
	string Name { get; }
	DateTime CreatedUtc { get; }
	DateTime ModifiedUtc { get; }
	DateTime AccessedUtc { get; }
}

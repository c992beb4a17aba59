/*
 * Named record set readable as bytes, stream or label-value entries, with a completeness flag.
 */
using System;
using System.Collections.Generic;

public interface IRecordSet : IDisposable
{
	byte[] Data();
	Fennetor.IO.Stream Stream();
	bool IsComplete();
	IEnumerable<LabelValue> Entries();
	string Name { get; }
}

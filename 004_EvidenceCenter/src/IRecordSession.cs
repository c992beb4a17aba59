/*
 * Disposable session exposing its open state plus a record store and reader.
 */
using System;

public interface IRecordSession : IDisposable
{
	bool IsOpen { get; }
	IRecordStore Store { get; }
	IRecordReader Reader { get; }
}

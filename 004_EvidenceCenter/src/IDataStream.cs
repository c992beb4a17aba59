/*
 * Disposable data stream that writes segments, reads bytes at 64-bit offsets, and exposes its
 * logger and progress accumulator.
 */
using System;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;

public interface IDataStream : IDisposable
{
	void Write(SegmentTransfer segment);
	byte[] ReadBytes(long offset, long length);
	byte ReadByte(long offset);
	IBasicLogger Logger { get; }
	TaskStatusAccumulator Progress { get; }
}

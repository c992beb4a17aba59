/*
 * Named analysis task that can be cancelled and must be disposed.
 */
using System;

public interface IDataSession : IAnalysisTask, ICancelableTask, ICancellable, IDisposable
{
	string Name { get; }
}

/*
 * Bound, disposable database connection that runs analyses: Process handles one key with a
 * parameter, while Run drives a whole source with options, progress and a logger.
 */
using System;
using EvidenceCenter.Base;
using EvidenceCenter.Base.DataModel.Options;

public interface IAnalysisRunner<TKey, TSource, TParam> : IBoundConnection<TKey>, IDatabaseConnection, IDisposable
	where TKey : IKeyAbstraction
{
	void Process(TKey key, TParam parameter, out bool isProcessed, out string message);
	bool Run(IAnalysisOptions options, TSource source, IProgressSink progress, ITaskLogger logger, TaskStatusAccumulator accumulator);
}

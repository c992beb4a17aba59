/*
 * Runs a set of SignatureScanners over bytes read through a ByteProviderReader, which is built
 * from the given provider, task and logger. Execute opens a sliding-window cache and a chunk cache
 * over that one shared reader and attaches the reader to the observer hub. It notifies the hub of
 * each scanner just before that scanner searches. Dispose releases the reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.Base;

public sealed class CarveSession : IDisposable
{
	private IItemSource source;

	private IObserverHub observerHub;

	private IBasicLogger logger;

	private TaskStatusAccumulator accumulator;

	[NonSerialized]
	internal string Tag;

	public CarveSession(IByteProvider byteProvider, IObserverHub observerHub, ICancelableTask task, IBasicLogger logger, TaskStatusAccumulator accumulator)
	{
		source = new ByteProviderReader(byteProvider, task, logger);
		this.observerHub = observerHub;
		this.logger = logger;
		this.accumulator = accumulator;
	}

	public bool Execute(IReadOnlyCollection<SignatureScanner> scanners)
	{
		// Distinct drops duplicate scanners, so none searches or gets Reset twice; ToList fixes
		// one order for both loops.
		scanners = scanners.Distinct<SignatureScanner>().ToList();
		using (SlidingWindowCache slidingWindowCache = new SlidingWindowCache(source, logger, accumulator))
		{
			using (ChunkCache chunkCache = new ChunkCache(source, logger, accumulator))
			{
				observerHub.Attach(source);
				try
				{
					foreach (SignatureScanner scanner in scanners)
					{
						observerHub.Notify(scanner);
						scanner.Search(chunkCache, slidingWindowCache);
					}
					// The result is the negation of source.IsReady(), checked after every scanner
					// has searched.
					return !source.IsReady();
				}
				finally
				{
					// This runs even when a search throws, so the reader is detached and every
					// scanner is reset before both caches are disposed.
					observerHub.Detach(source);
					foreach (SignatureScanner scanner in scanners)
					{
						scanner.Reset();
					}
				}
			}
		}
	}

	public void Dispose()
	{
		if (source != null)
		{
			source.Dispose();
		}
		// Nulling the reader makes a second Dispose call skip it.
		source = null;
		observerHub = null;
	}
}

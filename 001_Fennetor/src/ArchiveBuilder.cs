/*
 * Writes a tar archive to a caller-supplied stream from a list of profile paths, reporting
 * progress, per-file hashes and success or failure counts. Execute takes the profiles in order,
 * checks for cancellation, raises the progress callback, then Process works out whether each path
 * is a file or a directory and passes it to the abstract ProcessFile or ProcessDirectory. The two
 * Create overloads choose the subclass: TarArchiveBuilder adds single files and only traces
 * directories, while DirectoryTreeArchiveBuilder also walks each directory and adds the files it
 * finds. Handlers are attached through compare-exchange loops, so they can change while Execute
 * runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Fennetor.Core.Analyzers;
using Fennetor.Core.DataModel.Profile;
using Fennetor.Core.Logging;
using Fennetor.IO.Archive;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Handles;
using Fennetor.IO.Model;
using EvidenceCenter.Base;
using FileInfo = Fennetor.IO.FileInfo;
using DirectoryInfo = Fennetor.IO.DirectoryInfo;

public abstract class ArchiveBuilder : ILoggingHost, IDisposable
{
	private readonly CancellationToken cancellationToken;
	private readonly TaskStatusAccumulator statusAccumulator;
	private readonly IBasicLogger logger;
	private ProgressCallback progressHandler;
	private Action<FileInfo, Tuple<string, string, string>> fileHashedHandler;

	/// <summary>
	/// Being private, this constructor lets only the nested builders derive from this class.
	/// </summary>
	private ArchiveBuilder(CancellationToken cancellationToken, IBasicLogger logger, TaskStatusAccumulator statusAccumulator)
	{
		this.cancellationToken = cancellationToken;
		this.logger = logger;
		this.statusAccumulator = statusAccumulator;
	}

	/// <summary>
	/// Reads the current delegate and combines the handler into it, then publishes the result only
	/// if the field still holds the value read; if another thread swapped it meanwhile,
	/// CompareExchange returns the newer value and the loop retries from it.
	/// </summary>
	public void AddProgressHandler(ProgressCallback handler)
	{
		ProgressCallback reference;
		ProgressCallback current = this.progressHandler;
		do
		{
			reference = current;
			ProgressCallback combined = (ProgressCallback)Delegate.Combine(reference, handler);
			current = Interlocked.CompareExchange<ProgressCallback>(ref this.progressHandler, combined, reference);
		}
		while (current != reference);
	}

	/// <summary>
	/// Same retry loop as AddProgressHandler; Delegate.Remove drops the last matching entry, and a
	/// handler that was never added leaves the list unchanged.
	/// </summary>
	public void RemoveProgressHandler(ProgressCallback handler)
	{
		ProgressCallback reference;
		ProgressCallback current = this.progressHandler;
		do
		{
			reference = current;
			ProgressCallback remaining = (ProgressCallback)Delegate.Remove(reference, handler);
			current = Interlocked.CompareExchange<ProgressCallback>(ref this.progressHandler, remaining, reference);
		}
		while (current != reference);
	}

	/// <summary>
	/// The casts to object make the loop test compare references, which is what CompareExchange
	/// returned.
	/// </summary>
	public void AddFileHashedHandler(Action<FileInfo, Tuple<string, string, string>> handler)
	{
		Action<FileInfo, Tuple<string, string, string>> action;
		Action<FileInfo, Tuple<string, string, string>> current = this.fileHashedHandler;
		do
		{
			action = current;
			Action<FileInfo, Tuple<string, string, string>> combined = (Action<FileInfo, Tuple<string, string, string>>)Delegate.Combine(action, handler);
			current = Interlocked.CompareExchange<Action<FileInfo, Tuple<string, string, string>>>(ref this.fileHashedHandler, combined, action);
		}
		while ((object)current != (object)action);
	}

	public void RemoveFileHashedHandler(Action<FileInfo, Tuple<string, string, string>> handler)
	{
		Action<FileInfo, Tuple<string, string, string>> action;
		Action<FileInfo, Tuple<string, string, string>> current = this.fileHashedHandler;
		do
		{
			action = current;
			Action<FileInfo, Tuple<string, string, string>> remaining = (Action<FileInfo, Tuple<string, string, string>>)Delegate.Remove(action, handler);
			current = Interlocked.CompareExchange<Action<FileInfo, Tuple<string, string, string>>>(ref this.fileHashedHandler, remaining, action);
		}
		while ((object)current != (object)action);
	}

	public TaskStatus Execute(IReadOnlyCollection<IProfile> profiles)
	{
		// Progress is reported before each item, so it counts items already done: with 4 profiles
		// the callback gets 0, 25, 50 and 75, never 100. An empty collection skips the loop, so
		// total is never used as a zero divisor.
		int processed = 0;
		int total = profiles.Count;
		foreach (IProfile iProfile in profiles)
		{
			string path = iProfile.Path;
			this.cancellationToken.ThrowIfCancellationRequested();
			// A local copy keeps a handler removed on another thread from turning the null check
			// and the call into a null invocation.
			ProgressCallback progress = this.progressHandler;
			if (progress != null)
			{
				progress(path, 100 * processed / total);
			}
			// This counts once per profile; in the directory-tree builder a directory also counts
			// its files individually, plus one success for itself.
			if (this.Process(path))
			{
				this.statusAccumulator.SuccessItem();
			}
			else
			{
				this.statusAccumulator.FailureOccurred();
			}
			processed++;
		}
		return this.statusAccumulator.Status;
	}

	private bool Process(string path)
	{
		// Virtual paths are rejected with the same message as a missing path.
		if (Utils.IsPathVirtual(path))
		{
			this.logger.LogError("Could't find directory '{0}'.", new object[]
			{
				path
			});
			return false;
		}
		using (FileInfo file = FileInfoModel.Create(path, 0UL, 0UL))
		{
			// Directories are excluded here so a directory path falls through to the directory
			// model below.
			if (file != null && file.Exists && !file.Attributes.HasFlag(FileAttributes.Directory))
			{
				return this.ProcessFile(file);
			}
		}
		using (DirectoryInfo directory = DirectoryInfoModel.Create(path, 0UL, 0UL))
		{
			if (directory != null && directory.Exists)
			{
				return this.ProcessDirectory(directory);
			}
			this.logger.LogError("Could't find directory '{0}'.", new object[]
			{
				path
			});
			return false;
		}
	}

	protected abstract bool ProcessFile(FileInfo file);

	protected abstract bool ProcessDirectory(DirectoryInfo directory);

	public static ArchiveBuilder Create(Stream stream, IBasicLogger logger, CancellationToken cancellationToken, TaskStatusAccumulator statusAccumulator, int bufferSize = 81920, bool ignorePathCase = true)
	{
		// This overload always builds without hashing.
		return new ArchiveBuilder.TarArchiveBuilder(stream, logger, cancellationToken, statusAccumulator, HashAlgorithmType.None, bufferSize, ignorePathCase);
	}

	public static ArchiveBuilder Create(Stream stream, ITaskLogger logger, ICancellableTask task, TaskStatusAccumulator statusAccumulator, HashAlgorithmType hashAlgorithm, int bufferSize = 81920, bool ignorePathCase = true)
	{
		return new ArchiveBuilder.DirectoryTreeArchiveBuilder(stream, logger, task, statusAccumulator, hashAlgorithm, bufferSize, ignorePathCase);
	}

	public abstract void Dispose();

	private class TarArchiveBuilder : ArchiveBuilder
	{
		private readonly TarCreator tarCreator;
		private readonly int bufferSize;
		private readonly HashAlgorithmType hashAlgorithm;

		public TarArchiveBuilder(Stream stream, IBasicLogger logger, CancellationToken cancellationToken, TaskStatusAccumulator statusAccumulator, HashAlgorithmType hashAlgorithm, int bufferSize, bool ignorePathCase) : base(cancellationToken, logger, statusAccumulator)
		{
			this.tarCreator = new TarCreator(stream, logger, ignorePathCase);
			this.bufferSize = bufferSize;
			this.hashAlgorithm = hashAlgorithm;
		}

		protected sealed override bool ProcessFile(FileInfo file)
		{
			bool added = false;
			// If TryAddFile throws, added stays false, so no hash is finalized or reported and the
			// exception propagates after the calculator is disposed.
			using (StreamHashCalculator streamHashCalculator = new StreamHashCalculator(this.tarCreator, this.hashAlgorithm))
			{
				try
				{
					added = this.tarCreator.TryAddFile(file, this.cancellationToken, this.bufferSize);
				}
				finally
				{
					if (added)
					{
						Tuple<string, string, string> hashes = streamHashCalculator.FinalizeAndGetResult();
						Action<FileInfo, Tuple<string, string, string>> action = this.fileHashedHandler;
						if (action != null)
						{
							action(file, hashes);
						}
					}
				}
			}
			return added;
		}

		/// <summary>
		/// This builder does not archive directory contents; a directory still counts as a success.
		/// </summary>
		protected override bool ProcessDirectory(DirectoryInfo directory)
		{
			this.logger.Trace("Adding directory '{0}'.", new object[]
			{
				directory.FullName
			});
			return true;
		}

		public override void Dispose()
		{
			this.tarCreator.Dispose();
		}
	}

	private sealed class DirectoryTreeArchiveBuilder : ArchiveBuilder.TarArchiveBuilder
	{
		private readonly DirectoryWalker directoryWalker;

		public DirectoryTreeArchiveBuilder(Stream stream, ITaskLogger logger, ICancellableTask task, TaskStatusAccumulator statusAccumulator, HashAlgorithmType hashAlgorithm, int bufferSize, bool ignorePathCase) : base(stream, logger, task.Token, statusAccumulator, hashAlgorithm, bufferSize, ignorePathCase)
		{
			this.directoryWalker = new DirectoryWalker(true, logger, false, task, true);
		}

		/// <summary>
		/// Exists is checked again because this method may be called directly, not only from
		/// Process.
		/// </summary>
		protected override bool ProcessDirectory(DirectoryInfo directory)
		{
			if (!directory.Exists)
			{
				return false;
			}
			int count = 0;
			// The callback runs for each directory the walker visits and adds every file in it.
			this.directoryWalker.VisitDirectory(directory, delegate(DirectoryInfo current)
			{
				foreach (FileInfo file in current.GetFiles("*"))
				{
					// Each file is disposed right after it is processed, whether it succeeded or
					// failed.
					using (file)
					{
						if (this.ProcessFile(file))
						{
							this.statusAccumulator.SuccessItem();
						}
						else
						{
							this.statusAccumulator.FailureOccurred();
						}
					}
					// Cancellation is checked after each file, so a cancelled build stops partway
					// through a directory by throwing.
					this.cancellationToken.ThrowIfCancellationRequested();
				}
			}, delegate(int progress)
			{
			}, 0, ref count);

			// Returns true even if some files failed, because those failures were already recorded
			// in the accumulator.
			return true;
		}
	}
}

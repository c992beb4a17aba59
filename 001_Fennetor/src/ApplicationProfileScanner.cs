/*
 * Yields at most one call-history ApplicationProfile for the file handed to LoadProfiles, and it
 * does so lazily as a hand-written iterator. LoadProfiles only captures the volume and file in a
 * ScanIterator and does no work itself. GetEnumerator copies them into per-enumeration fields and
 * moves the state to 0. The first MoveNext checks the file with
 * CallHistoryProfileFinder.GetFilePath and, on success, builds a profile that carries the volume's
 * Id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class ApplicationProfileScanner : CallHistoryProfileFinder
{
	[IteratorStateMachine(typeof(ApplicationProfileScanner.ScanIterator))]
	protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume environment, DirectoryInfo args, FileInfo nakedDrive, IList<string> basicApplication, int analyzer, IList<IProfile> profile, ITaskLogger logger)
	{
		// State -2 marks an enumerable that has not been enumerated yet, so nothing is checked
		// until a caller iterates.
		return new ApplicationProfileScanner.ScanIterator(-2)
		{
			owner = this,
			sourceItem = environment,
			sourceFile = nakedDrive
		};
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 11,
				Minor = 0,
				Revision = 0,
				Version = 1
			};
		}
	}

	private sealed class ScanIterator : IEnumerable<ApplicationProfile>, IEnumerable, IEnumerator<ApplicationProfile>, IDisposable, IEnumerator
	{
		[DebuggerHidden]
		public ScanIterator(int state)
		{
			this.state = state;
			this.initialThreadId = Environment.CurrentManagedThreadId;
		}

		[DebuggerHidden]
		void IDisposable.Dispose()
		{
		}

		bool IEnumerator.MoveNext()
		{
			int num = this.state;
			ApplicationProfileScanner scanner = this.owner;
			switch (num)
			{
			case 0:
				this.state = -1;
				// If GetFilePath returns false, the sequence is empty and state stays -1.
				if (!CallHistoryProfileFinder.GetFilePath(this.file))
				{
					return false;
				}
				this.current = new ApplicationProfile(ApplicationType.CallHistory, scanner, this.file.FullName, scanner.DisplayName, ((IKeyAbstraction)this.context).Id, "", true);
				// State 1 records that the single profile was produced, so the next MoveNext ends
				// the sequence.
				this.state = 1;
				return true;
			case 1:
				this.state = -1;
				return false;
			// Covers -1 (finished) and -2 (MoveNext called before GetEnumerator), and both yield
			// nothing.
			default:
				return false;
			}
		}

		ApplicationProfile IEnumerator<ApplicationProfile>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		[DebuggerHidden]
		void IEnumerator.Reset()
		{
			throw new NotSupportedException();
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.current;
			}
		}

		[DebuggerHidden]
		IEnumerator<ApplicationProfile> IEnumerable<ApplicationProfile>.GetEnumerator()
		{
			ApplicationProfileScanner.ScanIterator iterator;
			// Only the first GetEnumerator on the creating thread reuses this object. Later or
			// cross-thread calls get a fresh iterator, so concurrent enumerations never share
			// state.
			if (this.state == -2 && this.initialThreadId == Environment.CurrentManagedThreadId)
			{
				this.state = 0;
				iterator = this;
			}
			else
			{
				iterator = new ApplicationProfileScanner.ScanIterator(0);
				iterator.owner = this.owner;
			}
			// Each enumerator reads its own copies of the captured volume and file.
			iterator.context = this.sourceItem;
			iterator.file = this.sourceFile;
			return iterator;
		}

		[DebuggerHidden]
		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<ApplicationProfile>)this).GetEnumerator();
		}

		private int state;

		private ApplicationProfile current;

		private int initialThreadId;

		private FileInfo file;

		public FileInfo sourceFile;

		public ApplicationProfileScanner owner;

		private IVolume context;

		public IVolume sourceItem;
	}
}

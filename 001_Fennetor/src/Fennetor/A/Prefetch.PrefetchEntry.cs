/*
 * Holds one parsed record: an index, a last-run time, a file path and a volume path, each fixed at
 * construction because their setters are private. It also holds two lists that start empty;
 * Volumes() and References() return the lists themselves, so callers fill them in place.
 */
using System;
using System.Collections.Generic;
namespace Fennetor.A
{
	public class PrefetchEntry
	{
		private int index;

		private DateTimeOffset lastRun;

		private string filePath;

		private string volumePath;

		private List<FileReference> volumes;

		private List<string> references;

		[NonSerialized]
		internal string note;

		public PrefetchEntry(int index, DateTimeOffset lastRun, string filePath, string volumePath)
		{
			SetIndex(index);
			SetLastRun(lastRun);
			SetFilePath(filePath);
			SetVolumePath(volumePath);
			// Both lists start empty rather than null, so callers can add to them without a null
			// check.
			SetVolumes(new List<FileReference>());
			SetReferences(new List<string>());
		}

		public int Index()
		{
			return index;
		}

		private void SetIndex(int value)
		{
			index = value;
		}

		public DateTimeOffset LastRun()
		{
			return lastRun;
		}

		private void SetLastRun(DateTimeOffset value)
		{
			lastRun = value;
		}

		public string FilePath()
		{
			return filePath;
		}

		private void SetFilePath(string value)
		{
			filePath = value;
		}

		public string VolumePath()
		{
			return volumePath;
		}

		private void SetVolumePath(string value)
		{
			volumePath = value;
		}

		public List<FileReference> Volumes()
		{
			return volumes;
		}

		private void SetVolumes(List<FileReference> value)
		{
			volumes = value;
		}

		public List<string> References()
		{
			return references;
		}

		private void SetReferences(List<string> value)
		{
			references = value;
		}
	}
}

/*
 * Reads a 156-byte header from the base class's open stream and runs the shared header check. It
 * then takes an entry count at offset 36, a single FILETIME at offset 44 and a revision at offset
 * 68. A short read or any negative value rejects the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Fennetor.IO;
namespace Fennetor.A
{
	public class VistaPrefetchFile : PrefetchReader2
	{
		[NonSerialized]
		internal string sourceFile;

		public VistaPrefetchFile()
			: base(Prefetch.Version.VistaOrWin7, 32, 12, 104)
		{
		}

		protected override bool CanParseVersion()
		{
			byte[] header = new byte[156];
			if (this.OpenStream.Read(header, 0, header.Length) != header.Length)
			{
				return false;
			}
			if (!ParseHeaderFields(header))
			{
				return false;
			}
			this.EntryCount = BitConverter.ToInt32(header, 36);
			if (this.EntryCount < 0)
			{
				return false;
			}
			long fileTime = BitConverter.ToInt64(header, 44);
			if (fileTime < 0)
			{
				return false;
			}
			DateTimeOffset lastRun;
			// Keeps FromFileTime from throwing: the tick count plus the 1601 epoch offset must
			// stay within DateTimeOffset.MaxValue.
			if (fileTime <= DateTimeOffset.MaxValue.Ticks - new DateTime(1601, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks)
			{
				List<DateTimeOffset> list = new List<DateTimeOffset>();
				lastRun = DateTimeOffset.FromFileTime(fileTime);
				list.Add(lastRun.ToUniversalTime());
				this.GetTimestamps = list;
				this.Revision = BitConverter.ToInt32(header, 68);
				return this.Revision >= 0;
			}
			return false;
		}
	}
}

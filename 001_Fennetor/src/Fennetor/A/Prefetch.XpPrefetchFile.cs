/*
 * Reads a 68-byte header and runs the shared header check. It then takes one FILETIME at offset 36
 * and a revision at offset 60. A short read, or a negative time or revision, rejects the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Fennetor.IO;
namespace Fennetor.A
{
	public class XpPrefetchFile : PrefetchReader2
	{
		[NonSerialized]
		internal string sourceFile;

		public XpPrefetchFile()
			: base(Prefetch.Version.WinXpOrWin2K3, 20, 12, 40)
		{
		}

		protected override bool CanParseVersion()
		{
			byte[] header = new byte[68];
			if (this.OpenStream.Read(header, 0, header.Length) != header.Length)
			{
				return false;
			}
			if (!ParseHeaderFields(header))
			{
				return false;
			}
			long fileTime = BitConverter.ToInt64(header, 36);
			if (fileTime < 0)
			{
				return false;
			}
			DateTimeOffset lastRun;
			if (fileTime <= DateTimeOffset.MaxValue.Ticks - new DateTime(1601, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks)
			{
				List<DateTimeOffset> list = new List<DateTimeOffset>();
				lastRun = DateTimeOffset.FromFileTime(fileTime);
				list.Add(lastRun.ToUniversalTime());
				this.GetTimestamps = list;
				// No entry count is read from this header, so EntryCount is set to -1, a value the
				// other readers never store because they reject negative counts.
				this.EntryCount = -1;
				this.Revision = BitConverter.ToInt32(header, 60);
				return this.Revision >= 0;
			}
			return false;
		}
	}
}

/*
 * Reads a 220-byte header and runs the shared header parser. It then takes an entry count at
 * offset 36, eight FILETIME values packed from offset 44, and a revision at offset 124. A short
 * read or any negative value rejects the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Fennetor.IO;
namespace Fennetor.A
{
	public class Win8PrefetchFile : PrefetchReader2
	{
		[NonSerialized]
		internal string sourceFile;

		public Win8PrefetchFile()
			: base(Prefetch.Version.Win8xOrWin2012x, 32, 12, 104)
		{
		}

		protected override bool CanParseVersion()
		{
			byte[] header = new byte[220];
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
			byte[] timesBuffer = new byte[64];
			Buffer.BlockCopy(header, 44, timesBuffer, 0, 64);
			this.GetTimestamps = new List<DateTimeOffset>();
			for (int index = 0; index < 8; index++)
			{
				long fileTime = BitConverter.ToInt64(timesBuffer, index * 8);
				if (fileTime < 0)
				{
					return false;
				}
				// Rejects times whose tick count, once shifted by the 1601 FILETIME epoch, would
				// pass DateTimeOffset.MaxValue and make FromFileTime throw.
				if (fileTime > DateTimeOffset.MaxValue.Ticks - new DateTime(1601, 1, 1).Ticks)
				{
					return false;
				}
				DateTimeOffset dateTimeOffset = DateTimeOffset.FromFileTime(fileTime);
				this.GetTimestamps.Add(dateTimeOffset.ToUniversalTime());
			}
			this.Revision = BitConverter.ToInt32(header, 124);
			return this.Revision >= 0;
		}
	}
}

/*
 * Reads a 212-byte header from the base class's open stream and runs the shared header check. It
 * then takes an entry count at offset 36, eight FILETIME values from offsets 44 to 107, and a
 * revision at offset 124. A short read or any negative value rejects the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Fennetor.IO;
namespace Fennetor.A
{
	public class Win10PrefetchFile : PrefetchReader2
	{
		[NonSerialized]
		internal string sourceFile;

		public Win10PrefetchFile()
			: base(Prefetch.Version.Win10, 32, 8, 96)
		{
		}

		protected override bool CanParseVersion()
		{
			byte[] header = new byte[212];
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
			// One out-of-range time rejects the whole header and leaves GetTimestamps partly
			// filled.
			for (int index = 0; index < 8; index++)
			{
				long fileTime = BitConverter.ToInt64(timesBuffer, index * 8);
				if (fileTime < 0)
				{
					return false;
				}
				if (fileTime > DateTimeOffset.MaxValue.ToFileTime())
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

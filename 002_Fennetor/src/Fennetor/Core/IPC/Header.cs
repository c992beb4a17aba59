/*
 * Two uints in sequential layout, eight bytes, which Draft marshals straight from raw buffers:
 * payload size, then the offset where reading starts.
 */
using System.Runtime.InteropServices;

namespace Fennetor.Core.IPC
{
	[StructLayout(LayoutKind.Sequential)]
	internal struct Header
	{
		public const int HeaderSize = 2*4;
		public uint PayloadSize;
		public uint ExternalDataOffset;

		public Header(Header hdr)
		{
			PayloadSize = hdr.PayloadSize;
			ExternalDataOffset = hdr.ExternalDataOffset;
		}
	}
}

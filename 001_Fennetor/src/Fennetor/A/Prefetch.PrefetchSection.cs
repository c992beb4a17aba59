/*
 * Plain data holder for a byte block with checksum, flags, size and kind fields.
 */
using System;
using System.CodeDom.Compiler;
using System.Security.Cryptography;
namespace Fennetor.A
{
	public class PrefetchSection
	{
		public byte[] Bytes;

		public uint Checksum;

		public int Flags;

		public uint Size;

		public int Kind;

		[NonSerialized]
		internal string FileName;
	}
}

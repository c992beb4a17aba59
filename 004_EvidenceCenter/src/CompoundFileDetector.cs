/*
 * Checks whether a stream or file begins with a fixed eight-byte signature. IsCompoundFile opens
 * the file's byte stream and hands it to MatchesSignature, which reads that many bytes and
 * compares them in order.
 */
using System;
using System.Linq;
using Fennetor.IO;


public static class CompoundFileDetector
{
	public static bool IsCompoundFile(FileInfo file)
	{
		bool result;
		using (Stream stream = file.CreateByteStream())
		{
			// The position is not restored because the stream is disposed right after this check.
			result = CompoundFileDetector.MatchesSignature(stream, false);
		}
		return result;
	}

		public static bool MatchesSignature(System.IO.Stream stream, bool restorePosition = true)
	{
		if (stream == null)
		{
			return false;
		}
		int count = CompoundFileDetector.Signature.Length;
		long position = stream.Position;
		byte[] array = new byte[count];
		stream.Read(array, 0, count);
		if (restorePosition)
		{
			stream.Position = position;
		}
		return Enumerable.SequenceEqual<byte>(array, CompoundFileDetector.Signature);
	}

		static CompoundFileDetector()
	{
		byte[] array = new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };
		CompoundFileDetector.Signature = array;
	}

		
	private static readonly byte[] Signature;
}

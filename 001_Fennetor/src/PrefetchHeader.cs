/*
 * Holds the fields of a small binary header parsed once from a byte array; the getters are public
 * and the setters private, so only the constructor sets values. It reads two layouts: a short form
 * of 8 bytes with no version field, and a long form of 12 bytes in which a leading 4-byte version
 * shifts every later field by 4.
 */
using System;

public class PrefetchHeader
{
	private int version;

	private int signature;

	private byte compressionFlag;

	private byte payloadFlag;

	private short headerChecksum;

	public int GetVersion()
	{
		return version;
	}

	private void SetVersion(int value)
	{
		version = value;
	}

	public int GetSignature()
	{
		return signature;
	}

	private void SetSignature(int value)
	{
		signature = value;
	}

	public byte GetCompressionFlag()
	{
		return compressionFlag;
	}

	private void SetCompressionFlag(byte value)
	{
		compressionFlag = value;
	}

	public byte GetPayloadFlag()
	{
		return payloadFlag;
	}

	private void SetPayloadFlag(byte value)
	{
		payloadFlag = value;
	}

	public short GetHeaderChecksum()
	{
		return headerChecksum;
	}

	private void SetHeaderChecksum(short value)
	{
		headerChecksum = value;
	}

	public PrefetchHeader(byte[] data, bool isShortForm)
	{
		// In the short form the version stays 0. The array must hold at least 8 or 12 bytes, or
		// BitConverter throws.
		if (isShortForm)
		{
			SetSignature(BitConverter.ToInt32(data, 0));
			SetCompressionFlag(data[4]);
			SetPayloadFlag(data[5]);
			SetHeaderChecksum(BitConverter.ToInt16(data, 6));
		}
		else
		{
			SetVersion(BitConverter.ToInt32(data, 0));
			SetSignature(BitConverter.ToInt32(data, 4));
			SetCompressionFlag(data[8]);
			SetPayloadFlag(data[9]);
			SetHeaderChecksum(BitConverter.ToInt16(data, 10));
		}
	}

	public override string ToString()
	{
		// Version and signature are the two format arguments, so a short-form header prints a
		// version of 0.
		return string.Format(ProfileHelper.TransformText("ۺۿ۳۲۾۷۩ۼۯ٥٥۴۾ۿ۱ۺ۶", 1), GetVersion(), GetSignature());
	}
}

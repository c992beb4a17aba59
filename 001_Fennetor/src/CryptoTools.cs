using System;

/// <summary>
/// The hash helpers behind <see cref="HmacAlgorithm"/>: the hash algorithms by name, HMAC over any
/// of them (RFC 2104) and the PBKDF2 key derivation (RFC 8018) with an HMAC.
/// </summary>
public static class CryptoTools
{
	public static HashAlgorithmBase FindAlgorithmByName(string algorithmName)
	{
		switch ((algorithmName ?? string.Empty).ToUpperInvariant())
		{
			case "MD4":
				return new Md4Algorithm();
			case "MD5":
				return new HashAlgorithmBase("MD5", 128u, 512u);
			case "SHA1":
				return new HashAlgorithmBase("SHA1", 160u, 512u);
			case "SHA256":
				return new HashAlgorithmBase("SHA256", 256u, 512u);
			case "SHA384":
				return new HashAlgorithmBase("SHA384", 384u, 1024u);
			case "SHA512":
				return new HashAlgorithmBase("SHA512", 512u, 1024u);
			default:
				throw new NotSupportedException(algorithmName);
		}
	}

	public static byte[] ComputeHmac(byte[] key, byte[] data, HashAlgorithmBase algorithm)
	{
		int blockSize = (int)algorithm.BlockBytes();
		byte[] blockKey = key ?? new byte[0];
		if (blockKey.Length > blockSize)
		{
			blockKey = algorithm.ComputeHash2(blockKey);
		}
		byte[] inner = new byte[blockSize + data.Length];
		byte[] outer = new byte[blockSize];
		for (int i = 0; i < blockSize; i++)
		{
			byte keyByte = i < blockKey.Length ? blockKey[i] : (byte)0;
			inner[i] = (byte)(keyByte ^ 0x36);
			outer[i] = (byte)(keyByte ^ 0x5c);
		}
		Array.Copy(data, 0, inner, blockSize, data.Length);
		byte[] innerHash = algorithm.ComputeHash2(inner);
		byte[] outerInput = new byte[blockSize + innerHash.Length];
		Array.Copy(outer, outerInput, blockSize);
		Array.Copy(innerHash, 0, outerInput, blockSize, innerHash.Length);
		return algorithm.ComputeHash2(outerInput);
	}

	/// <summary>
	/// Derives <paramref name="length"/> bytes from the key set on <paramref name="hmac"/> and
	/// <paramref name="salt"/>; each block's index is appended to the salt big-endian, as PBKDF2
	/// names it, or little-endian when <paramref name="littleEndianIndex"/> is set.
	/// </summary>
	public static byte[] Pbkdf2Block(HmacAlgorithm hmac, byte[] salt, uint iterations, uint length, bool littleEndianIndex)
	{
		byte[] result = new byte[length];
		int written = 0;
		for (uint blockIndex = 1u; written < result.Length; blockIndex++)
		{
			byte[] index = littleEndianIndex
				? new[] { (byte)blockIndex, (byte)(blockIndex >> 8), (byte)(blockIndex >> 16), (byte)(blockIndex >> 24) }
				: new[] { (byte)(blockIndex >> 24), (byte)(blockIndex >> 16), (byte)(blockIndex >> 8), (byte)blockIndex };
			byte[] input = new byte[salt.Length + 4];
			Array.Copy(salt, input, salt.Length);
			Array.Copy(index, 0, input, salt.Length, 4);
			byte[] u = hmac.ComputeHash2(input);
			byte[] block = (byte[])u.Clone();
			for (uint round = 1u; round < iterations; round++)
			{
				u = hmac.ComputeHash2(u);
				for (int i = 0; i < block.Length; i++)
				{
					block[i] ^= u[i];
				}
			}
			int count = Math.Min(block.Length, result.Length - written);
			Array.Copy(block, 0, result, written, count);
			written += count;
		}
		return result;
	}
}

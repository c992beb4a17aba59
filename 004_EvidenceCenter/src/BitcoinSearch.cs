/*
 * Checks whether a matched string starts with a Base58Check address of 25 decoded bytes. The
 * string is decoded into a fixed 25-byte buffer, and the first 21 bytes are hashed twice with
 * SHA-256. The last four decoded bytes must equal the first four bytes of that hash. TryResolve
 * tries prefixes of the match from longest to shortest. The search reports itself as not enabled
 * but active.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

internal class BitcoinSearch : PredefinedSearchBase2
{
	public override string Name()
	{
		return "Bitcoin address";
	}

	public override string Pattern()
	{
		return "Searching for bitcoin address";
	}

	public override bool IsEnabled()
	{
		return false;
	}

	public override bool IsActive()
	{
		return true;
	}

	public override PredefinedSearchEnum Preset()
	{
		return PredefinedSearchEnum.BitcoinAddress;
	}

	public override bool TryResolve(string bstrString, NameOrdinalPair bstrMatch)
	{
		string text = bstrMatch.Name;
		// Trims one character at a time from the end and stops at the first valid prefix; a
		// 34-character match tries lengths 34 down to 26, nine candidates.
		for (int i = text.Length; i > 25; i--)
		{
			if (BitcoinSearch.IsValidAddress(text.Substring(0, i)))
			{
				return true;
			}
		}
		return false;
	}

	public static bool IsValidAddress(string bstrText)
	{
		byte[] array;
		if (bstrText.Length < 26)
		{
			return false;
		}
		// Only 26 to 35 characters are decoded; anything longer is rejected before decoding.
		if (bstrText.Length <= 35 && BitcoinSearch.DecodeBase58(bstrText, out array))
		{
			// The hashed 21 bytes are everything except the trailing four-byte checksum.
			byte[] array2 = BitcoinSearch.ComputeSha256(BitcoinSearch.ComputeSha256(BitcoinSearch.Slice<byte>(array, 0, 21)));
			return BitcoinSearch.Slice<byte>(array, 21, 4).SequenceEqual(BitcoinSearch.Slice<byte>(array2, 0, 4));
		}
		return false;
	}

	private static bool DecodeBase58(string bstrText, out byte[] bstrBuffer)
	{
		bstrBuffer = new byte[AddressLength];
		foreach (char ch in bstrText)
		{
			int carry = Alphabet.IndexOf(ch);
			if (carry == -1)
			{
				return false;
			}
			// Multiplies the big-endian buffer by 58 and adds the digit; "2" (index 1) leaves the
			// last byte as 1.
			for (int i = AddressLength; --i >= 0;)
			{
				carry += 58 * (int)bstrBuffer[i];
				bstrBuffer[i] = (byte)(carry % 256);
				carry /= 256;
			}
			// A carry left after the top byte means the value needs more than 25 bytes.
			if (carry != 0)
			{
				return false;
			}
		}
		return true;
	}

	public static T[] Slice<T>(T[] bstrArray, int bstrIdxStart, int bstrLength)
	{
		T[] array = new T[bstrLength];
		Array.Copy(bstrArray, bstrIdxStart, array, 0, bstrLength);
		return array;
	}

	private static byte[] ComputeSha256(byte[] bstrData)
	{
		return new SHA256Managed().ComputeHash(bstrData);
	}

	private const string Alphabet = "123456789ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz";

	private const int AddressLength = 25;
}

/*
 * Computes a 128-bit digest through the HashAlgorithm pipeline. HashCore streams each input byte
 * into a 64-byte block buffer, and each full block is mixed into four 32-bit state words by three
 * rounds of sixteen steps. HashFinal appends padding and the bit length, outputs the state words
 * little-endian as 16 bytes, and resets so the instance can hash again. byteCount drives both
 * buffering and padding and only grows inside ProcessBytes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

public class Sha1Algorithm : HashAlgorithm
{
    /// <summary>
    /// Chaining state; each block's round result is added into it, wrapping mod 2^32.
    /// </summary>
    private uint stateA;
    private uint stateB;
    private uint stateC;
    private uint stateD;
    /// <summary>
    /// The current 64-byte block as sixteen little-endian words; reused across blocks and never
    /// cleared.
    /// </summary>
    private uint[] block;
    /// <summary>
    /// Total bytes fed so far, padding included; its low six bits give the position inside the
    /// current block.
    /// </summary>
    private int byteCount;

    public Sha1Algorithm()
    {
        block = new uint[16];
        Initialize();
    }

    public override void Initialize()
    {
        stateA = 1732584193u;
        stateB = 4023233417u;
        stateC = 2562383102u;
        stateD = 271733878u;
        byteCount = 0;
    }

    protected override void HashCore(byte[] array, int offset, int length)
    {
        ProcessBytes(GetRange(array, offset, length));
    }

    protected override byte[] HashFinal()
    {
        byte[] result;
        try
        {
            ProcessBytes(GetPadding());
            result = new uint[] { stateA, stateB, stateC, stateD }.SelectMany(ToBytes).ToArray();
        }
        finally
        {
            // Runs even if finalization throws, so the next hash always starts from the initial
            // state.
            Initialize();
        }
        return result;
    }

    private void ProcessBytes(IEnumerable<byte> bytes)
    {
        foreach (byte value in bytes)
        {
            // Example: at count 70 the index is 6, giving word 1 and shift 16, the third byte of
            // that word.
            int index = byteCount & 63;
            int word = index >> 2;
            int shift = (index & 3) << 3;
            // Clearing the old byte first matters because block still holds bytes from the
            // previous block.
            block[word] = (block[word] & ~(255u << shift)) | ((uint)value << shift);
            // The block is mixed before byteCount is incremented, so the 64th byte completes it.
            if (index == 63)
            {
                ProcessBlock();
            }
            byteCount++;
        }
    }

    private static IEnumerable<byte> GetRange(byte[] array, int offset, int length)
    {
        for (int index = offset; index < offset + length; index++)
        {
            yield return array[index];
        }
    }

    private IEnumerable<byte> GetLittleEndianBytes(uint value)
    {
        yield return (byte)(value & 255u);
        yield return (byte)((value >> 8) & 255u);
        yield return (byte)((value >> 16) & 255u);
        yield return (byte)((value >> 24) & 255u);
    }

    private IEnumerable<byte> Repeat(byte value, int count)
    {
        for (int index = 0; index < count; index++)
        {
            yield return value;
        }
    }

    private IEnumerable<byte> GetPadding()
    {
        // Pads to 56 mod 64, then adds an 8-byte length whose upper four bytes are zero. Both
        // counts are taken from byteCount now, before ProcessBytes advances it. Example: 0 bytes
        // gives 1+55+8 = 64; 55 gives 1+0+8; 56 gives 1+63+8, reaching 128.
        return Repeat((byte)128, 1).Concat(Repeat(0, ((byteCount + 8) & 2147483584) + 55 - byteCount)).Concat(GetLittleEndianBytes((uint)(byteCount << 3))).Concat(Repeat(0, 4));
    }

    private void ProcessBlock()
    {
        uint wordA = stateA;
        uint wordB = stateB;
        uint wordC = stateC;
        uint wordD = stateD;
        // Round one takes the sixteen words in order, four per pass.
        int[] array = new int[]
        {
            0,
            4,
            8,
            12
        };
        int position = 0;
        while (position < array.Length)
        {
            int start = array[position];
            wordA = Round1(wordA, wordB, wordC, wordD, block[start], 3);
            wordD = Round1(wordD, wordA, wordB, wordC, block[start + 1], 7);
            wordC = Round1(wordC, wordD, wordA, wordB, block[start + 2], 11);
            wordB = Round1(wordB, wordC, wordD, wordA, block[start + 3], 19);
            position++;
        }
        // Round two takes words by column: start, start+4, start+8, start+12.
        array = new int[]
        {
            0,
            1,
            2,
            3
        };
        position = 0;
        while (position < array.Length)
        {
            int start = array[position];
            wordA = Round2(wordA, wordB, wordC, wordD, block[start], 3);
            wordD = Round2(wordD, wordA, wordB, wordC, block[start + 4], 5);
            wordC = Round2(wordC, wordD, wordA, wordB, block[start + 8], 9);
            wordB = Round2(wordB, wordC, wordD, wordA, block[start + 12], 13);
            position++;
        }
        // With offsets 8 then 4, round three visits words in bit-reversed index order: 0, 8, 4,
        // 12, 2, 10 and so on.
        array = new int[]
        {
            0,
            2,
            1,
            3
        };
        position = 0;
        while (position < array.Length)
        {
            int start = array[position];
            wordA = Round3(wordA, wordB, wordC, wordD, block[start], 3);
            wordD = Round3(wordD, wordA, wordB, wordC, block[start + 8], 9);
            wordC = Round3(wordC, wordD, wordA, wordB, block[start + 4], 11);
            wordB = Round3(wordB, wordC, wordD, wordA, block[start + 12], 15);
            position++;
        }
        stateA += wordA;
        stateB += wordB;
        stateC += wordC;
        stateD += wordD;
    }

    private static uint RotateLeft(uint value, int bits)
    {
        // Defined for bits 1 to 31; callers pass 3 to 19.
        return value << bits | value >> 32 - bits;
    }

    private static uint Round1(uint a, uint b, uint c, uint d, uint x, int shift)
    {
        // Picks bits of c where b is set and bits of d elsewhere.
        return RotateLeft(a + (b & c | ~b & d) + x, shift);
    }

    private static uint Round2(uint a, uint b, uint c, uint d, uint x, int shift)
    {
        // Bitwise majority of b, c and d.
        return RotateLeft(a + (b & c | (b & d) | (c & d)) + x + 1518500249u, shift);
    }

    private static uint Round3(uint a, uint b, uint c, uint d, uint x, int shift)
    {
        // Bitwise parity of b, c and d.
        return RotateLeft(a + (b ^ c ^ d) + x + 1859775393u, shift);
    }

    private IEnumerable<byte> ToBytes(uint value)
    {
        return GetLittleEndianBytes(value);
    }
}

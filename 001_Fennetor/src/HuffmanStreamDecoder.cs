/*
 * Decompresses a stream of chunks, each holding Huffman-coded literals and back-references.
 * Decompress keeps calling DecodeChunk while HasMoreChunks sees at least 260 input bytes and the
 * output is below the requested size. In each chunk, BuildTree turns a 256-byte header of 4-bit
 * code lengths into a canonical code tree over 512 symbols. InitReader then loads the chunk into a
 * PrefetchSection, whose Size is a 32-bit bit window served by PeekBits and SkipBits. BuildTree
 * and InitReader leave the input position at the chunk start, and only the end of DecodeChunk
 * advances it.
 */
using System;
using System.IO;
using Fennetor.A;

public static class HuffmanStreamDecoder
{
    /// <summary>
    /// HeaderSize is 512 symbols times 4 bits, and ChunkSize caps the output bytes written per
    /// chunk.
    /// </summary>
    private const int NodeCount = 1024, HeaderSize = 256, ChunkSize = 65536;

    /// <summary>
    /// Returns null when fewer than 256 bytes remain or the codes need more node slots than exist.
    /// The input position is back where it started on every return.
    /// </summary>
    private static HuffmanNode BuildTree(Stream input, int length)
    {
        if (input.Position >= length)
        {
            return null;
        }

        if (length - input.Position < HeaderSize)
        {
            return null;
        }

        var nodes = new HuffmanNode[NodeCount];

        {
            int k = 0;
            while (k < NodeCount)
            {
                nodes[k] = new HuffmanNode
                {
                    Children = new HuffmanNode[2]
                };

                k++;
            }
        }

        var codes = new SymbolCode[512];
        uint index = 0, bytesRead = 0;

        // Each header byte holds two code lengths: the low nibble for the even symbol and the high
        // nibble for the next odd one. Byte 0x3A gives symbol 0 length 10 and symbol 1 length 3.
        while (bytesRead < HeaderSize)
        {
            int packedLengths = input.ReadByte();
            codes[index] = new SymbolCode
            {
                Index = index,
                CodeLength = (uint)(packedLengths & 15)
            };

            index++;
            packedLengths >>= 4;

            codes[index] = new SymbolCode
            {
                Index = index,
                CodeLength = (uint)(packedLengths & 15)
            };

            index++;
            bytesRead++;
        }

        // Rewinds so InitReader reads the header too and skips it by offset.
        input.Position -= HeaderSize;
        // Sorting by length, then by symbol, gives canonical order, so zero-length (unused)
        // symbols come first and are skipped.
        Array.Sort(codes, new Comparison<SymbolCode>(CompareCodes));
        index = 0;

        while (index < 512 && codes[index].CodeLength == 0)
        {
            index++;
        }

        int nodeIndex = 0, code = 0, codeLength = 1;
        nodes[nodeIndex++].IsLeaf = false;

        while (index < 512)
        {
            if (nodeIndex < 0 || nodeIndex >= NodeCount)
            {
                return null;
            }

            nodes[nodeIndex].Symbol = codes[index].Index;
            nodes[nodeIndex].IsLeaf = true;
            // Each next code is the previous code plus one, shifted left by however much the
            // length grew. Lengths 1, 2, 2 get codes 0, 10, 11.
            code <<= (int)(codes[index].CodeLength - codeLength);
            codeLength = (int)codes[index].CodeLength;
            // Returns the next free slot, or -1 when slots run out.
            nodeIndex = InsertCode(ref nodes, nodeIndex, code, codeLength);

            if (nodeIndex < 0)
            {
                return null;
            }

            code++;
            index++;
        }

        return nodes[0];
    }

    /// <summary>
    /// Walks from the root through the high length-1 bits of code, most significant first, and uses
    /// fresh slots after index as internal nodes wherever a child is missing. It then hangs the
    /// leaf nodes[index] on the lowest bit. For code 10, root.Children[1] becomes a new internal
    /// node whose Children[0] is the leaf.
    /// </summary>
    private static int InsertCode(ref HuffmanNode[] nodes, int index, int code, int length)
    {
        int bit = 0;
        HuffmanNode node = nodes[0];
        int next = index + 1;

        while (length > 1)
        {
            length--;
            bit = code >> length & 1;

            if (node.Children[bit] == null)
            {
                if (next >= nodes.Length)
                {
                    return -1;
                }

                node.Children[bit] = nodes[next];
                nodes[next].IsLeaf = false;
                next++;
            }

            node = node.Children[bit];
        }

        node.Children[code & 1] = nodes[index];
        return next;
    }

    private static int CompareCodes(SymbolCode first, SymbolCode second) =>
        first.CodeLength < second.CodeLength
            ? -1
            : first.CodeLength > second.CodeLength
            ? 1
            : first.Index < second.Index
            ? -1
            : first.Index > second.Index
            ? 1
            : 0;

    /// <summary>
    /// Copies every byte from the current position to the end, then rewinds so the input position
    /// is unchanged. On a short read, the reader is left untouched.
    /// </summary>
    private static void InitReader(PrefetchSection reader, Stream input, uint offset, int length)
    {
        int remaining = (int)(input.Length - input.Position);

        byte[] buffer = new byte[remaining];
        int bytesRead = input.Read(buffer, 0, remaining);

        input.Position -= bytesRead;

        if (bytesRead != buffer.Length)
        {
            return;
        }

        reader.Bytes = buffer;
        reader.Flags = length - 8;
        // The first two little-endian 16-bit words after the header form the window, with the
        // first word in the high half. Kind counts the valid bits, and Checksum points at the next
        // unread byte, which is 260 here.
        reader.Size = BitConverter.ToUInt16(Slice(buffer, offset, 2), 0);
        reader.Size <<= 16;
        offset += 2;

        reader.Size += BitConverter.ToUInt16(Slice(buffer, offset, 2), 0);
        offset += 2;

        reader.Kind = 32;
        reader.Checksum = offset;
    }

    private static byte[] Slice(byte[] source, uint offset, int count)
    {
        byte[] slice = new byte[count];
        Array.Copy(source, offset, slice, 0, count);
        return slice;
    }

    /// <summary>
    /// The zero case is needed because C# masks a uint shift count to five bits, so shifting by 32
    /// would return the whole window.
    /// </summary>
    private static uint PeekBits(PrefetchSection reader, uint count) =>
        count == 0u ? 0u : reader.Size >> 32 - (int)count;

    /// <summary>
    /// When fewer than 16 valid bits remain, one 16-bit word is placed right below them: with 15
    /// left, it shifts by 1. Callers skip at most 15 bits, so one refill per call keeps the window
    /// filled while bytes remain.
    /// </summary>
    private static void SkipBits(PrefetchSection reader, int count)
    {
        reader.Size <<= count;
        reader.Kind -= count;

        if (reader.Kind < 16 && reader.Checksum <= reader.Bytes.Length - 2)
        {
            reader.Size +=
                (uint)BitConverter.ToUInt16(Slice(reader.Bytes, reader.Checksum, 2), 0) <<
                16 - reader.Kind;

            reader.Checksum += 2;
            reader.Kind += 16;
        }
    }

    /// <summary>
    /// Bit 0 follows Children[0] and bit 1 follows Children[1]. A missing child yields symbol 0.
    /// </summary>
    private static uint DecodeSymbol(PrefetchSection reader, HuffmanNode root)
    {
        HuffmanNode node = root;

        do
        {
            uint bit = PeekBits(reader, 1);

            SkipBits(reader, 1);
            node = node.Children[bit];
        }
        while (node != null && !node.IsLeaf);

        return node == null ? 0 : node.Symbol;
    }

    private static void DecodeChunk(
        Stream input,
        int length,
        Stream output,
        ref uint outputLimit)
    {
        var root = BuildTree(input, length);

        // If no tree can be built, input moves to its end, so HasMoreChunks stops the loop.
        if (root == null)
        {
            input.Position = length;
            return;
        }

        var reader = new PrefetchSection();

        InitReader(reader, input, HeaderSize, length);

        uint chunkEnd = (uint)output.Position + ChunkSize, consumed = default, symbol = default,
            matchLength = default,
            distance = default;

        if (chunkEnd > outputLimit)
        {
            chunkEnd = outputLimit;
        }

        while (true)
        {
            // Checksum counts the buffer bytes taken so far, and Flags is length minus 8.
            if ((ulong)reader.Checksum >= (ulong)reader.Flags)
            {
                break;
            }

            if (output.Position >= chunkEnd)
            {
                break;
            }

            if (reader.Size == 0 && output.Position >= outputLimit)
            {
                break;
            }

            symbol = DecodeSymbol(reader, root);

            if (symbol < 256)
            {
                output.WriteByte(System.Convert.ToByte(symbol));
                continue;
            }

            // Match symbols pack a length code in the low nibble and a count of extra distance
            // bits in the high nibble. For example, symbol 309 gives length code 5 and 3 extra
            // bits; with bits 101, the distance is 8|5 = 13, and 5+3 = 8 bytes are copied.
            symbol -= 256;
            matchLength = symbol & 15;
            symbol >>= 4;
            distance = (uint)(1 << (int)symbol | PeekBits(reader, symbol));

            // Length code 15 is extended from the byte stream at Checksum, not from the bit
            // window. A byte b gives 15+b, but b = 255 reads a 16-bit length instead. Advancing
            // Checksum makes later refills skip these bytes.
            if (matchLength == 15)
            {
                if (reader.Checksum >= reader.Bytes.Length)
                {
                    return;
                }

                matchLength = reader.Bytes[reader.Checksum] + 15u;
                reader.Checksum++;

                if (matchLength == 270)
                {
                    matchLength = BitConverter.ToUInt16(Slice(reader.Bytes, reader.Checksum, 2), 0);
                    reader.Checksum += 2;
                }
            }

            // The distance bits were peeked before the extension bytes and are consumed only here.
            SkipBits(reader, (int)symbol);

            // A distance reaching before the start of the output drops the match, though its bits
            // are already consumed.
            if (distance > output.Position)
            {
                continue;
            }

            matchLength += 3;

            // Copying byte by byte lets a match overlap its own output: distance 1 repeats the
            // last byte. The output stream must be readable and seekable.
            while (matchLength > 0)
            {
                long position = output.Position;
                output.Position -= distance;
                byte value = (byte)output.ReadByte();
                output.Position = position;
                output.WriteByte(value);
                matchLength--;
            }
        }

        // Input advances by Checksum, which is measured from the chunk start including the header,
        // and is clamped to length.
        consumed = reader.Checksum;

        if (consumed != 0)
        {
            input.Position = Math.Min(input.Position + consumed, length);
        }
        else
        {
            input.Position = length;
        }
    }

    public static void Decompress(Stream input, uint outputSize, Stream output)
    {
        if (input == null || output == null)
        {
            return;
        }

        int length = (int)input.Length;

        while (HasMoreChunks(input, length, output, outputSize))
        {
            DecodeChunk(input, length, output, ref outputSize);
        }

        // Rewinds the output so the caller can read it from the start.
        output.Position = 0;
    }

    private static bool HasMoreChunks(
        Stream input,
        int length,
        Stream output,
        uint outputLimit)
    {
        // 260 is the header plus the four bytes InitReader loads into the window.
        if (length - input.Position >= 256 + 4 && output.Position < outputLimit)
        {
            return true;
        }

        return false;
    }
}

public class HuffmanNode
{
    public uint Symbol;

    public bool IsLeaf;

    public HuffmanNode[] Children;
}

/// <summary>
/// Index is the symbol value 0–511, and CodeLength is its 4-bit code length, with 0 meaning unused.
/// </summary>
public class SymbolCode
{
    public uint Index;

    public uint CodeLength;
}

using System;
using System.IO;
using Fennetor.A;

public static class HuffmanStreamDecoder
{
    private const int NodeCount = 1024, HeaderSize = 256, ChunkSize = 65536;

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

        while (bytesRead < HeaderSize)
        {
            int q = input.ReadByte();
            codes[index] = new SymbolCode
            {
                Index = index,
                CodeLength = (uint)(q & 15)
            };

            index++;
            q >>= 4;

            codes[index] = new SymbolCode
            {
                Index = index,
                CodeLength = (uint)(q & 15)
            };

            index++;
            bytesRead++;
        }

        input.Position -= HeaderSize;
        Array.Sort(codes, new Comparison<SymbolCode>(CompareCodes));
        index = 0;

        while (index < 512 && codes[index].CodeLength == 0)
        {
            index++;
        }

        int g = 0, h = 0, j = 1;
        nodes[g++].IsLeaf = false;

        while (index < 512)
        {
            if (g < 0 || g >= NodeCount)
            {
                return null;
            }

            nodes[g].Symbol = codes[index].Index;
            nodes[g].IsLeaf = true;
            h <<= (int)(codes[index].CodeLength - j);
            j = (int)codes[index].CodeLength;
            g = InsertCode(ref nodes, g, h, j);

            if (g < 0)
            {
                return null;
            }

            h++;
            index++;
        }

        return nodes[0];
    }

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

    private static void InitReader(PrefetchSection reader, Stream input, uint offset, int length)
    {
        int c = (int)(input.Length - input.Position);

        byte[] d = new byte[c];
        int f = input.Read(d, 0, c);

        input.Position -= f;

        if (f != d.Length)
        {
            return;
        }

        reader.Bytes = d;
        reader.Flags = length - 8;
        reader.Size = BitConverter.ToUInt16(Slice(d, offset, 2), 0);
        reader.Size <<= 16;
        offset += 2;

        reader.Size += BitConverter.ToUInt16(Slice(d, offset, 2), 0);
        offset += 2;

        reader.Kind = 32;
        reader.Checksum = offset;
    }

    private static byte[] Slice(byte[] source, uint offset, int count)
    {
        byte[] c = new byte[count];
        Array.Copy(source, offset, c, 0, count);
        return c;
    }

    private static uint PeekBits(PrefetchSection reader, uint count) =>
        count == 0u ? 0u : reader.Size >> 32 - (int)count;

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

    private static uint DecodeSymbol(PrefetchSection reader, HuffmanNode root)
    {
        HuffmanNode c = root;

        do
        {
            uint d = PeekBits(reader, 1);

            SkipBits(reader, 1);
            c = c.Children[d];
        }
        while (c != null && !c.IsLeaf);

        return c == null ? 0 : c.Symbol;
    }

    private static void DecodeChunk(
        Stream input,
        int length,
        Stream output,
        ref uint outputLimit)
    {
        var c = BuildTree(input, length);

        if (c == null)
        {
            input.Position = length;
            return;
        }

        var d = new PrefetchSection();

        InitReader(d, input, HeaderSize, length);

        uint f = (uint)output.Position + ChunkSize, g = default, h = default,
            j = default,
            k = default;

        if (f > outputLimit)
        {
            f = outputLimit;
        }

        while (true)
        {
            if ((ulong)d.Checksum >= (ulong)d.Flags)
            {
                break;
            }

            if (output.Position >= f)
            {
                break;
            }

            if (d.Size == 0 && output.Position >= outputLimit)
            {
                break;
            }

            h = DecodeSymbol(d, c);

            if (h < 256)
            {
                output.WriteByte(System.Convert.ToByte(h));
                continue;
            }

            h -= 256;
            j = h & 15;
            h >>= 4;
            k = (uint)(1 << (int)h | PeekBits(d, h));

            if (j == 15)
            {
                if (d.Checksum >= d.Bytes.Length)
                {
                    return;
                }

                j = d.Bytes[d.Checksum] + 15u;
                d.Checksum++;

                if (j == 270)
                {
                    j = BitConverter.ToUInt16(Slice(d.Bytes, d.Checksum, 2), 0);
                    d.Checksum += 2;
                }
            }

            SkipBits(d, (int)h);

            if (k > output.Position)
            {
                continue;
            }

            j += 3;

            while (j > 0)
            {
                long n = output.Position;
                output.Position -= k;
                byte o = (byte)output.ReadByte();
                output.Position = n;
                output.WriteByte(o);
                j--;
            }
        }

        g = d.Checksum;

        if (g != 0)
        {
            input.Position = Math.Min(input.Position + g, length);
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

        int c = (int)input.Length;

        while (HasMoreChunks(input, c, output, outputSize))
        {
            DecodeChunk(input, c, output, ref outputSize);
        }

        output.Position = 0;
    }

    private static bool HasMoreChunks(
        Stream input,
        int length,
        Stream output,
        uint outputLimit)
    {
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

public class SymbolCode
{
    public uint Index;

    public uint CodeLength;
}

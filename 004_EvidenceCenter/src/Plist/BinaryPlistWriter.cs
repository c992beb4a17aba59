using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

/// <summary>
/// Writes a property list in binary form ("bplist00"): every node is given an object number,
/// containers refer to their children by number, and an offset table and trailer close the file.
/// </summary>
internal sealed class BinaryPlistWriter
{
    private readonly MemoryStream output = new MemoryStream();
    private readonly List<PlistObject> objects = new List<PlistObject>();
    private readonly Dictionary<PlistObject, int> numbers = new Dictionary<PlistObject, int>(new ReferenceComparer());
    private int referenceSize;

    public static byte[] Write(PlistObject root)
    {
        BinaryPlistWriter writer = new BinaryPlistWriter();
        writer.Collect(root);
        writer.referenceSize = BytesNeeded(writer.objects.Count);
        writer.WriteBytes(new byte[] { (byte)'b', (byte)'p', (byte)'l', (byte)'i', (byte)'s', (byte)'t', (byte)'0', (byte)'0' });
        long[] offsets = new long[writer.objects.Count];
        for (int i = 0; i < writer.objects.Count; i++)
        {
            offsets[i] = writer.output.Position;
            writer.objects[i].WriteBinary(writer);
        }
        long tableOffset = writer.output.Position;
        int offsetSize = BytesNeeded(tableOffset);
        foreach (long offset in offsets)
            writer.WriteSized(offset, offsetSize);
        writer.WriteBytes(new byte[6]);
        writer.WriteByte(offsetSize);
        writer.WriteByte(writer.referenceSize);
        writer.WriteSized(writer.objects.Count, 8);
        writer.WriteSized(0, 8);
        writer.WriteSized(tableOffset, 8);
        return writer.output.ToArray();
    }

    private static int BytesNeeded(long count)
    {
        return count < 256 ? 1 : count < 65536 ? 2 : 4;
    }

    private void Collect(PlistObject node)
    {
        if (node == null || numbers.ContainsKey(node))
            return;
        numbers[node] = objects.Count;
        objects.Add(node);
        PlistDictionary dictionary = node as PlistDictionary;
        if (dictionary != null)
        {
            foreach (KeyValuePair<string, PlistObject> entry in dictionary)
            {
                Collect(dictionary.KeyNode(entry.Key));
                Collect(entry.Value);
            }
        }
        PlistArray array = node as PlistArray;
        if (array != null)
        {
            foreach (PlistObject item in array)
                Collect(item);
        }
    }

    /// <summary>Writes one byte.</summary>
    public void WriteByte(int value)
    {
        output.WriteByte((byte)value);
    }

    /// <summary>Writes the bytes as they are.</summary>
    public void WriteBytes(byte[] bytes)
    {
        output.Write(bytes, 0, bytes.Length);
    }

    /// <summary>Writes a marker with its count: in the low nibble, or 0xF and an integer after it.</summary>
    public void WriteMarker(int kind, int count)
    {
        if (count < 15)
        {
            WriteByte(kind << 4 | count);
            return;
        }
        WriteByte(kind << 4 | 0xF);
        int size = BytesNeeded(count);
        WriteByte(0x10 | (size == 1 ? 0 : size == 2 ? 1 : 2));
        WriteSized(count, size);
    }

    /// <summary>Writes the object number of the node.</summary>
    public void WriteReference(PlistObject node)
    {
        WriteSized(numbers[node], referenceSize);
    }

    private void WriteSized(long value, int size)
    {
        for (int i = size - 1; i >= 0; i--)
            WriteByte((int)(value >> (8 * i)));
    }

    private sealed class ReferenceComparer : IEqualityComparer<PlistObject>
    {
        public bool Equals(PlistObject x, PlistObject y) { return ReferenceEquals(x, y); }

        public int GetHashCode(PlistObject obj) { return RuntimeHelpers.GetHashCode(obj); }
    }
}

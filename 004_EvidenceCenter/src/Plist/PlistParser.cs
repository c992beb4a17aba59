using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

/// <summary>
/// Reads a property list, binary ("bplist00") or XML, into <see cref="PlistObject"/> nodes.
/// Object references of keyed archives (CF$UID) become <see cref="IntegerLiteral"/> nodes.
/// </summary>
public static class PlistParser
{
    private const string UidName = "CF$UID";

    private static readonly byte[] BinaryMagic = Encoding.ASCII.GetBytes("bplist");

    public static PlistObject Parse(byte[] data)
    {
        if (IsBinary(data))
            return new BinaryReader2(data).ReadRoot();
        return ParseXml(data);
    }

    public static PlistObject Parse(Stream stream)
    {
        using (MemoryStream buffer = new MemoryStream())
        {
            stream.CopyTo(buffer);
            return Parse(buffer.ToArray());
        }
    }

    public static PlistObject Parse(Fennetor.IO.FileInfo file)
    {
        using (Stream stream = file.OpenRead())
        {
            return Parse(stream);
        }
    }

    public static bool IsBinary(byte[] data)
    {
        if (data == null || data.Length < 8)
            return false;
        for (int i = 0; i < BinaryMagic.Length; i++)
        {
            if (data[i] != BinaryMagic[i])
                return false;
        }
        return true;
    }

    public static PlistObject ParseXml(byte[] data)
    {
        XmlDocument document = new XmlDocument { XmlResolver = null };
        XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
        using (XmlReader reader = XmlReader.Create(new MemoryStream(data), settings))
        {
            document.Load(reader);
        }
        XmlElement root = document.DocumentElement;
        if (root == null || root.Name != "plist")
            throw new FormatException("The document is not a property list.");
        foreach (XmlNode child in root.ChildNodes)
        {
            if (child.NodeType == XmlNodeType.Element)
                return ReadXmlNode((XmlElement)child, null, null);
        }
        return null;
    }

    private static PlistObject ReadXmlNode(XmlElement element, PlistObject parent, string key)
    {
        switch (element.Name)
        {
            case "dict":
                PlistDictionary dictionary = new PlistDictionary(null, parent, key);
                string entryKey = null;
                foreach (XmlNode child in element.ChildNodes)
                {
                    if (child.NodeType != XmlNodeType.Element)
                        continue;
                    if (child.Name == "key")
                    {
                        entryKey = child.InnerText;
                        continue;
                    }
                    if (entryKey == null)
                        throw new FormatException("A dictionary value has no key.");
                    dictionary[entryKey] = ReadXmlNode((XmlElement)child, dictionary, entryKey);
                    entryKey = null;
                }
                PlistNumber uid;
                if (dictionary.Count == 1 && (uid = dictionary.Get(UidName) as PlistNumber) != null)
                    return new IntegerLiteral(UidName, uid.ToInt64(), null, parent, key);
                return dictionary;
            case "array":
                PlistArray array = new PlistArray(null, parent, key);
                foreach (XmlNode child in element.ChildNodes)
                {
                    if (child.NodeType == XmlNodeType.Element)
                        array.Add(ReadXmlNode((XmlElement)child, array, array.Count.ToString(CultureInfo.InvariantCulture)));
                }
                return array;
            case "string":
                return new PlistString(element.InnerText, null, parent, key);
            case "integer":
                return new PlistNumber(long.Parse(element.InnerText.Trim(), CultureInfo.InvariantCulture), null, parent, key);
            case "real":
                return new PlistNumber(double.Parse(element.InnerText.Trim(), CultureInfo.InvariantCulture), null, parent, key);
            case "true":
                return new PlistNumber(true, null, parent, key);
            case "false":
                return new PlistNumber(false, null, parent, key);
            case "date":
                return new PlistDate(DateTime.Parse(element.InnerText.Trim(), CultureInfo.InvariantCulture,
                    DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal), null, parent, key);
            case "data":
                return new PlistData(Convert.FromBase64String(element.InnerText.Trim()), null, parent, key);
            default:
                throw new FormatException("Unknown property-list element <" + element.Name + ">.");
        }
    }

    /// <summary>The place of one object record in a binary list.</summary>
    private sealed class Span : IStatusSource
    {
        private readonly long offset;
        private readonly long length;

        public Span(long offset, long length)
        {
            this.offset = offset;
            this.length = length;
        }

        public long GetOffset() { return offset; }

        public long GetLength() { return length; }
    }

    private sealed class BinaryReader2
    {
        private readonly byte[] data;
        private readonly long[] offsets;
        private readonly int referenceSize;
        private readonly long rootObject;
        private readonly HashSet<long> reading = new HashSet<long>();

        public BinaryReader2(byte[] data)
        {
            this.data = data;
            if (data.Length < 40)
                throw new FormatException("The binary property list is too short.");
            int trailer = data.Length - 32;
            int offsetSize = data[trailer + 6];
            referenceSize = data[trailer + 7];
            long count = ReadNumber(trailer + 8, 8);
            rootObject = ReadNumber(trailer + 16, 8);
            long tableOffset = ReadNumber(trailer + 24, 8);
            if (count < 1 || count > data.Length || tableOffset + count * offsetSize > trailer)
                throw new FormatException("The binary property list trailer is not valid.");
            offsets = new long[count];
            for (int i = 0; i < count; i++)
                offsets[i] = ReadNumber((int)tableOffset + i * offsetSize, offsetSize);
        }

        public PlistObject ReadRoot()
        {
            return ReadObject(rootObject, null, null);
        }

        private long ReadNumber(int position, int size)
        {
            if (position < 0 || position + size > data.Length)
                throw new FormatException("The binary property list is truncated.");
            long value = 0;
            for (int i = 0; i < size; i++)
                value = (value << 8) | data[position + i];
            return value;
        }

        private byte[] Slice(int position, int length)
        {
            if (position < 0 || length < 0 || position + length > data.Length)
                throw new FormatException("The binary property list is truncated.");
            byte[] bytes = new byte[length];
            Buffer.BlockCopy(data, position, bytes, 0, length);
            return bytes;
        }

        /// <summary>The count in the marker's low nibble, or the integer after it; moves position past it.</summary>
        private int ReadCount(int low, ref int position)
        {
            if (low != 0xF)
                return low;
            int size = 1 << (data[position] & 0xF);
            int count = (int)ReadNumber(position + 1, size);
            position += 1 + size;
            return count;
        }

        private PlistObject ReadObject(long number, PlistObject parent, string key)
        {
            if (number < 0 || number >= offsets.Length)
                throw new FormatException("An object reference is out of range.");
            if (!reading.Add(number))
                throw new FormatException("The property list refers to itself.");
            try
            {
                return ReadAt((int)offsets[number], parent, key);
            }
            finally
            {
                reading.Remove(number);
            }
        }

        private PlistObject ReadAt(int start, PlistObject parent, string key)
        {
            int marker = data[start];
            int high = marker >> 4;
            int low = marker & 0xF;
            int position = start + 1;
            switch (high)
            {
                case 0x0:
                    if (low == 0x8 || low == 0x9)
                        return new PlistNumber(low == 0x9, new Span(start, 1), parent, key);
                    return null;
                case 0x1:
                {
                    int size = 1 << low;
                    long value = ReadNumber(position, size);
                    if (size == 1)
                        value = (byte)value;
                    else if (size == 2)
                        value = (ushort)value;
                    else if (size == 4)
                        value = (uint)value;
                    return new PlistNumber(value, new Span(start, 1 + size), parent, key);
                }
                case 0x2:
                {
                    int size = 1 << low;
                    byte[] bytes = Slice(position, size);
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bytes);
                    double value = size == 4 ? BitConverter.ToSingle(bytes, 0) : BitConverter.ToDouble(bytes, 0);
                    return new PlistNumber(value, new Span(start, 1 + size), parent, key);
                }
                case 0x3:
                {
                    byte[] bytes = Slice(position, 8);
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bytes);
                    DateTime date = PlistDate.Epoch.AddSeconds(BitConverter.ToDouble(bytes, 0));
                    return new PlistDate(date, new Span(start, 9), parent, key);
                }
                case 0x4:
                {
                    int length = ReadCount(low, ref position);
                    return new PlistData(Slice(position, length), new Span(start, position + length - start), parent, key);
                }
                case 0x5:
                {
                    int length = ReadCount(low, ref position);
                    string text = Encoding.ASCII.GetString(Slice(position, length));
                    return new PlistString(text, new Span(start, position + length - start), parent, key);
                }
                case 0x6:
                {
                    int length = ReadCount(low, ref position) * 2;
                    string text = Encoding.BigEndianUnicode.GetString(Slice(position, length));
                    return new PlistString(text, new Span(start, position + length - start), parent, key);
                }
                case 0x8:
                    return new IntegerLiteral(UidName, Slice(position, low + 1), new Span(start, low + 2), parent, key);
                case 0xA:
                case 0xC:
                {
                    int count = ReadCount(low, ref position);
                    PlistArray array = new PlistArray(new Span(start, position + count * referenceSize - start), parent, key);
                    for (int i = 0; i < count; i++)
                    {
                        long reference = ReadNumber(position + i * referenceSize, referenceSize);
                        array.Add(ReadObject(reference, array, i.ToString(CultureInfo.InvariantCulture)));
                    }
                    return array;
                }
                case 0xD:
                {
                    int count = ReadCount(low, ref position);
                    PlistDictionary dictionary = new PlistDictionary(new Span(start, position + 2 * count * referenceSize - start), parent, key);
                    for (int i = 0; i < count; i++)
                    {
                        long keyReference = ReadNumber(position + i * referenceSize, referenceSize);
                        long valueReference = ReadNumber(position + (count + i) * referenceSize, referenceSize);
                        string entryKey = ReadObject(keyReference, dictionary, null)?.ToString();
                        if (entryKey == null)
                            throw new FormatException("A dictionary key is not a string.");
                        dictionary[entryKey] = ReadObject(valueReference, dictionary, entryKey);
                    }
                    return dictionary;
                }
                default:
                    throw new FormatException("Unknown binary property-list marker 0x" + marker.ToString("X2", CultureInfo.InvariantCulture) + ".");
            }
        }
    }
}

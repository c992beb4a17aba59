using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fennetor.IO;
using System.Text;

public partial class RecordEntry
{
    #region Constants

    private const int TypeFieldOffset = 2;

    #endregion // Constants

    #region Fields

    private int size; // 2 bytes
    private System.Guid? guid; // 16 bytes
    /**
     * The type of item.
     * @see EntryType
     */
    private RecordEntry.EntryType type; // 1 bytes
    private string name; // name of item
    private System.Nullable<System.DateTime> modificationTime;
    private System.Nullable<System.DateTime> accessTime;
    private System.Nullable<System.DateTime> creationTime;
    private int offset;

    internal readonly System.Collections.Generic.IList<ExtensionHeader> Children;

    protected const int TypeFieldLength = 2;

    [System.NonSerialized]
    internal string Label;
    #endregion // Fields

    #region Properties

    public int Size
    {
        get
        {
            return size;
        }
        set
        {
            size = value;
        }
    }

    public System.Guid? Guid
    {
        get
        {
            return guid;
        }
        set
        {
            guid = value;
        }
    }

    public RecordEntry.EntryType Type
    {
        get
        {
            return type;
        }

        private set
        {
            type = value;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    public System.Nullable<System.DateTime> ModificationTime
    {
        get
        {
            return modificationTime;
        }
        set
        {
            modificationTime = value;
        }
    }

    public System.Nullable<System.DateTime> AccessTime
    {
        get
        {
            return accessTime;
        }
        set
        {
            accessTime = value;
        }
    }

    public System.Nullable<System.DateTime> CreationTime
    {
        get
        {
            return creationTime;
        }
        set
        {
            creationTime = value;
        }
    }

    /**
     * The item offset relative to the beginning of the data.
     */
    public int Offset
    {
        get
        {
            return offset;
        }
        set
        {
            offset = value;
        }
    }
    #endregion // Properties

    #region Public Methods

    /**
     * If validation fails, it returns true, otherwise returns false.
     */
    public bool HasErrors
    {
        get
        {
            return ((errorBuilder.Length > 0));
        }
    }

    /**
     * Gets the validation error message.
     * @return the validation error message.
     */
    public string ErrorMessage
    {
        get
        {
            return errorBuilder.ToString();
        }
    }

    #endregion

    #region Private/protected Methods

    public void AppendMessage(string message)
    {
        // If there already is an error, this will start a new line.
        if (this.HasErrors)
        {
            errorBuilder.AppendLine();
        }
        errorBuilder.Append(message);
    }

    private readonly System.Text.StringBuilder errorBuilder = new System.Text.StringBuilder();
    #endregion // Private/protected Methods

    protected RecordEntry(byte[] bytes, int offset)
    {
        Offset = offset;
        if (ByteArrayHelper.IsOutOfRange(bytes, offset + 2, 1))
        {
            return;
        }
        Size = (int)EndianConverter.ReadUInt16LittleEndian(bytes, Offset);
        Type = (RecordEntry.EntryType)bytes[Offset + 2];
        Children = new List<ExtensionHeader>();
    }

    #region Guids
    public static System.Collections.Generic.IDictionary<string, string> Guids
    {
        get
        {
            return guidNames;
        }
    }

    internal static bool TryGetGuidName(System.Guid guid, out string result)
    {
        if (Guids.TryGetValue(guid.ToString(), out result))
        {
            return true;
        }
        result = guid.ToString(ProfileHelper.TransformText("", 17));
        return false;
    }

    private static readonly System.Collections.Generic.IDictionary<string, string> guidNames;
    #endregion
    #region Parsing Functions
    /// <summary>
    /// Reads a length-prefixed block from the reader and parses its entries.
    /// </summary>
    /// <param name="reader">The BinaryReader instance used to read the stream.</param>
    /// <param name="streamOffset">The position of the stream to reset to after reading.</param>
    /// <returns>The entries found in the block.</returns>
    public static System.Collections.Generic.IEnumerable<RecordEntry> ReadFromStream(System.IO.BinaryReader reader, long streamOffset)
    {
        ushort c = reader.ReadUInt16();
        byte[] n = reader.ReadBytes(c);
        reader.BaseStream.Position = streamOffset;
        return RecordEntry.ParseValid(n, 0);
    }

    #region Static Methods

    #region Guid

    /// <summary>
    /// Allows inheritors to read a guid from a byte array.
    /// </summary>
    /// <param name="bytes">The array that stores the guid.</param>
    /// <param name="offset">The offset of the guid.</param>
    /// <param name="result">The guid that was read.</param>
    /// <returns>'True' when the guid has been read, otherwise 'False'.</returns>
    protected bool TryReadGuid(byte[] bytes, int offset, out System.Guid result)
    {
        return NameDecoder.TryReadGuid(bytes, offset, Offset + Size, out result);
    }
    #endregion // Guid


    /// <summary>
    /// Allows inheritors to read a string from a byte array.
    /// </summary>
    /// <param name="bytes">The array that stores the string.</param>
    /// <param name="offset">The offset of the string.</param>
    /// <param name="result">The string that was read.</param>
    protected void ReadString(byte[] bytes, int offset, out string result)
    {
        result = NameDecoder.DecodeStringRange(bytes, offset, Offset + Size);
    }


    /// <summary>
    /// Allows inheritors to read an ASCII encoded string from a byte array.
    /// </summary>
    /// <param name="bytes">The array that stores the string.</param>
    /// <param name="offset">The offset of the string.</param>
    /// <param name="result">The string that was read.</param>
    protected void ReadAsciiString(byte[] bytes, int offset, out string result)
    {
        result = NameDecoder.DecodeWithEncodingRange(bytes, offset, Offset + Size, System.Text.Encoding.ASCII);
    }

    #region AlignUp
    /// <summary>
    /// Aligns the value up to the next multiple of the given alignment.
    /// </summary>
    /// <param name="value">Source integer, usually current offset.</param>
    /// <param name="alignment">The alignment.</param>
    /// <returns>A new integer aligned to a multiple of the alignment.</returns>
    protected static int AlignUp(int value, int alignment)
    {
        return value % alignment == 0 ? value : value + (alignment - (value % alignment));
    }
    #endregion // AlignUp

    public static RecordEntry ParseFirst(byte[] bytes, int offset)
    {
        return RecordEntry.ParseEntries(bytes, offset).FirstOrDefault();
    }

    /// <summary>
    /// Reads an array of bytes and returns the entries that were recognised.
    /// </summary>
    /// <param name="bytes">The data to parse.</param>
    /// <param name="offset">The offset to start at.</param>
    /// <returns>The parsed entries.</returns>
    public static System.Collections.Generic.IEnumerable<RecordEntry> ParseValid(byte[] bytes, int offset)
    {
        return RecordEntry.ParseEntries(bytes, offset).Where(RecordEntry.NullGuard.IsPresentPredicate ?? (RecordEntry.NullGuard.IsPresentPredicate = new System.Func<RecordEntry, bool>(RecordEntry.NullGuard.Instance.IsPresent)));
    }

    private static System.Collections.Generic.IEnumerable<RecordEntry> ParseEntries(byte[] bytes, int offset)
    {
        return new RecordEntry.EntryIterator(-2) { Data = bytes, StartOffset = offset };
    }

    private static bool TryParseEntry(byte[] bytes, int offset, out ushort size, out RecordEntry item)
    {
        size = 0;
        item = null;
        if (ByteArrayHelper.IsOutOfRange(bytes, offset, 3))
        {
            return false;
        }
        size = EndianConverter.ReadUInt16LittleEndian(bytes, offset);
        if (size < 3)
        {
            return false;
        }
        RecordEntry.EntryType entryType = (RecordEntry.EntryType)bytes[offset + 2/* type */];
        switch (entryType)
        {
            case 0:
                item = RecordFactory.Create(bytes, offset);
                break;
            case RecordEntry.EntryType.Binary:
                item = new GuidNameEntry(bytes, offset);
                break;
            case RecordEntry.EntryType.Pair:
                item = new GuidNameEntry2(bytes, offset);
                break;
            case RecordEntry.EntryType.Quad:
                item = new LabeledRecord(bytes, offset);
                break;
            case RecordEntry.EntryType.Extended:
            case RecordEntry.EntryType.Text:
            case RecordEntry.EntryType.Extra:
            case RecordEntry.EntryType.Meta:
            case RecordEntry.EntryType.Index:
                item = new FileEntry2(bytes, offset);
                break;
            case (RecordEntry.EntryType)65:
            case (RecordEntry.EntryType)66:
            case (RecordEntry.EntryType)70:
            case (RecordEntry.EntryType)71:
                item = new KindNameEntry(bytes, offset);
                break;
            case RecordEntry.EntryType.Custom:
                item = new KindedEntry(bytes, offset);
                break;
            case RecordEntry.EntryType.Record:
                item = new TypeGuidRecord(bytes, offset);
                break;
            case RecordEntry.EntryType.Group:
                item = new LabelledEntry(bytes, offset);
                break;
            case RecordEntry.EntryType.Number:
                item = new KindTextEntry(bytes, offset);
                break;
        }
        return true;
    }

    public static System.Collections.Generic.IEnumerable<RecordEntry> EnumerateEntries(byte[] bytes, int offset)
    {
        return new RecordEntry.EntryEnumerator(-2) { Data = bytes, StartOffset = offset };
    }
    #endregion // Static Methods
    #endregion


    #region Validation Helpers

    protected static bool MatchesTypeCodeTwo(int top, int aligned)
    {
        return IsRangeWithin(top, aligned, 2);
    }

    protected static bool MatchesTypeCodeFour(int top, int aligned)
    {
        return IsRangeWithin(top, aligned, 4);
    }


    #endregion // Validation Helpers
}

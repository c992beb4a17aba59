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

    public void AppendMessage(string A_0/* msg */)
    {
        // If there already is an error, this will start a new line.
        if (this.HasErrors)
        {
            errorBuilder.AppendLine();
        }
        errorBuilder.Append(A_0);
    }

    private readonly System.Text.StringBuilder errorBuilder = new System.Text.StringBuilder();
    #endregion // Private/protected Methods

    protected RecordEntry(byte[] A_0/* bytes */, int A_1/* offset */)
    {
        Offset = A_1;
        if (ByteArrayHelper.IsOutOfRange(A_0, A_1 + 2, 1))
        {
            return;
        }
        Size = (int)EndianConverter.ReadUInt16LittleEndian(A_0, Offset);
        Type = (RecordEntry.EntryType)A_0[Offset + 2];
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

    internal static bool TryGetGuidName(System.Guid A_0/* guid */, out string A_1/* result */)
    {
        if (Guids.TryGetValue(A_0.ToString(), out A_1))
        {
            return true;
        }
        A_1 = A_0.ToString(ProfileHelper.TransformText("", 17));
        return false;
    }

    private static readonly System.Collections.Generic.IDictionary<string, string> guidNames;
    #endregion
    #region Parsing Functions
    /// <summary>
    /// Reads a length-prefixed block from the reader and parses its entries.
    /// </summary>
    /// <param name="A_0">The BinaryReader instance used to read the stream.</param>
    /// <param name="A_1">The position of the stream to reset to after reading.</param>
    /// <returns>The entries found in the block.</returns>
    public static System.Collections.Generic.IEnumerable<RecordEntry> ReadFromStream(System.IO.BinaryReader A_0/* reader */, long A_1/* streamOffset */)
    {
        ushort c = A_0.ReadUInt16();
        byte[] n = A_0.ReadBytes(c);
        A_0.BaseStream.Position = A_1;
        return RecordEntry.ParseValid(n, 0);
    }

    #region Static Methods

    #region Guid

    /// <summary>
    /// Allows inheritors to read a guid from a byte array.
    /// </summary>
    /// <param name="A_0">The array that stores the guid.</param>
    /// <param name="A_1">The offset of the guid.</param>
    /// <param name="A_2">The guid that was read.</param>
    /// <returns>'True' when the guid has been read, otherwise 'False'.</returns>
    protected bool TryReadGuid(byte[] A_0/* bytes */, int A_1/* offset */, out System.Guid A_2/* result */)
    {
        return NameDecoder.TryReadGuid(A_0, A_1, Offset + Size, out A_2/* result */);
    }
    #endregion // Guid


    /// <summary>
    /// Allows inheritors to read a string from a byte array.
    /// </summary>
    /// <param name="A_0">The array that stores the string.</param>
    /// <param name="A_1">The offset of the string.</param>
    /// <param name="A_2">The string that was read.</param>
    protected void ReadString(byte[] A_0/* bytes */, int A_1/* offset */, out string A_2/* result */)
    {
        A_2 = NameDecoder.DecodeStringRange(A_0, A_1, Offset + Size);
    }


    /// <summary>
    /// Allows inheritors to read an ASCII encoded string from a byte array.
    /// </summary>
    /// <param name="A_0">The array that stores the string.</param>
    /// <param name="A_1">The offset of the string.</param>
    /// <param name="A_2">The string that was read.</param>
    protected void ReadAsciiString(byte[] A_0/* bytes */, int A_1/* offset */, out string A_2/* result */)
    {
        A_2 = NameDecoder.DecodeWithEncodingRange(A_0, A_1, Offset + Size, System.Text.Encoding.ASCII);
    }

    #region AlignUp
    /// <summary>
    /// Aligns the value up to the next multiple of the given alignment.
    /// </summary>
    /// <param name="A_0">Source integer, usually current offset.</param>
    /// <param name="A_1">The alignment.</param>
    /// <returns>A new integer aligned to a multiple of the alignment.</returns>
    protected static int AlignUp(int A_0, int A_1)
    {
        return A_0 % A_1 == 0 ? A_0 : A_0 + (A_1 - (A_0 % A_1));
    }
    #endregion // AlignUp

    public static RecordEntry ParseFirst(byte[] A_0/* bytes */, int A_1/* offset */)
    {
        return RecordEntry.ParseEntries(A_0, A_1).FirstOrDefault();
    }

    /// <summary>
    /// Reads an array of bytes and returns the entries that were recognised.
    /// </summary>
    /// <param name="A_0">The data to parse.</param>
    /// <param name="A_1">The offset to start at.</param>
    /// <returns>The parsed entries.</returns>
    public static System.Collections.Generic.IEnumerable<RecordEntry> ParseValid(byte[] A_0/* bytes */, int A_1/* offset */)
    {
        return RecordEntry.ParseEntries(A_0, A_1).Where(RecordEntry.NullGuard.IsPresentPredicate ?? (RecordEntry.NullGuard.IsPresentPredicate = new System.Func<RecordEntry, bool>(RecordEntry.NullGuard.Instance.IsPresent)));
    }

    private static System.Collections.Generic.IEnumerable<RecordEntry> ParseEntries(byte[] A_0/* bytes */, int A_1/* offset */)
    {
        return new RecordEntry.EntryIterator(-2) { Data = A_0, StartOffset = A_1 };
    }

    private static bool TryParseEntry(byte[] A_0/* bytes */, int A_1/* offset */, out ushort A_2/* size */, out RecordEntry A_3/* item */)
    {
        A_2 = 0;
        A_3 = null;
        if (ByteArrayHelper.IsOutOfRange(A_0, A_1, 3))
        {
            return false;
        }
        A_2 = EndianConverter.ReadUInt16LittleEndian(A_0, A_1);
        if (A_2 < 3)
        {
            return false;
        }
        RecordEntry.EntryType entryType = (RecordEntry.EntryType)A_0[A_1 + 2/* type */];
        switch (entryType)
        {
            case 0:
                A_3 = RecordFactory.Create(A_0, A_1);
                break;
            case RecordEntry.EntryType.Binary:
                A_3 = new GuidNameEntry(A_0, A_1);
                break;
            case RecordEntry.EntryType.Pair:
                A_3 = new GuidNameEntry2(A_0, A_1);
                break;
            case RecordEntry.EntryType.Quad:
                A_3 = new LabeledRecord(A_0, A_1);
                break;
            case RecordEntry.EntryType.Extended:
            case RecordEntry.EntryType.Text:
            case RecordEntry.EntryType.Extra:
            case RecordEntry.EntryType.Meta:
            case RecordEntry.EntryType.Index:
                A_3 = new FileEntry2(A_0, A_1);
                break;
            case (RecordEntry.EntryType)65:
            case (RecordEntry.EntryType)66:
            case (RecordEntry.EntryType)70:
            case (RecordEntry.EntryType)71:
                A_3 = new KindNameEntry(A_0, A_1);
                break;
            case RecordEntry.EntryType.Custom:
                A_3 = new KindedEntry(A_0, A_1);
                break;
            case RecordEntry.EntryType.Record:
                A_3 = new TypeGuidRecord(A_0, A_1);
                break;
            case RecordEntry.EntryType.Group:
                A_3 = new LabelledEntry(A_0, A_1);
                break;
            case RecordEntry.EntryType.Number:
                A_3 = new KindTextEntry(A_0, A_1);
                break;
        }
        return true;
    }

    public static System.Collections.Generic.IEnumerable<RecordEntry> EnumerateEntries(byte[] A_0/* bytes */, int A_1/* offset */)
    {
        return new RecordEntry.EntryEnumerator(-2) { Data = A_0, StartOffset = A_1 };
    }
    #endregion // Static Methods
    #endregion


    #region Validation Helpers

    protected static bool MatchesTypeCodeTwo(int A_0/* top */, int A_1/* aligned */)
    {
        return IsRangeWithin(A_0, A_1, 2);
    }

    protected static bool MatchesTypeCodeFour(int A_0/* top */, int A_1/* aligned */)
    {
        return IsRangeWithin(A_0, A_1, 4);
    }


    #endregion // Validation Helpers
}

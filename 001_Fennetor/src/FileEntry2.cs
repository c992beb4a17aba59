/*
 * Decodes a record from a byte buffer at fixed positions past the Offset set by the base
 * constructor: a type byte, a 32-bit size, a modification time and 16-bit attributes, then a name
 * read as ASCII unless Type is Extra or Meta. A FileRecord parsed after the name joins Children
 * and supplies the creation and access times and, when non-empty, the Name.
 */
using System;
using Fennetor.IO;

[Serializable]
internal class FileEntry2 : RecordEntry
{
    private const int EmbClassIndex = 3;
    private const int EmbFileSizeIndex = 4;
    private const int EmbModificationIndex = 8;
    private const int EmbAttributesIndex = 12;
    private const int EmbNameSizeIndex = 14;

    private byte _embClassId;

    public byte TypeCode
    {
        get { return _embClassId; }
        private set { _embClassId = value; }
    }

    private long _fileSize;

    public long Size
    {
        get { return _fileSize; }
        private set { _fileSize = value; }
    }

    private ushort _attributes;

    public ushort Attributes
    {
        get { return _attributes; }
        private set { _attributes = value; }
    }

    private string _name;

    public string FullName
    {
        get
        {
            return _name;
        }
        private set
        {
            _name = value;
        }
    }

    public FileEntry2(byte[] value, int offset)
        : base(value, offset)
    {
        // Only the attributes field at Offset+12 is bounds-checked; if it does not fit, every
        // property keeps its default and no child is added.
        if (ByteArrayHelper.IsOutOfRange(value, this.Offset + EmbAttributesIndex, 2)) return;

        TypeCode = value[this.Offset + EmbClassIndex];
        Size = EndianConverter.ReadUInt32LittleEndian(value, this.Offset + EmbFileSizeIndex);
        ModificationTime = ToDateTime(EndianConverter.ReadUInt32LittleEndian(value, this.Offset + EmbModificationIndex));
        Attributes = EndianConverter.ReadUInt16LittleEndian(value, this.Offset + EmbAttributesIndex);

        if (Type != EntryType.Extra && Type != EntryType.Meta)
        {
            string str;
            ReadAsciiString(value, this.Offset + EmbNameSizeIndex, out str);
            FullName = str;

            // The name terminator is counted before AlignUp; for the ASCII name "abc", AlignUp
            // receives 4 and the FileRecord starts that far past Offset+14.
            int shift = EmbNameSizeIndex + AlignUp(str.Length + 1, 2);
            var folder = new FileRecord(value, this.Offset + shift);
            Children.Add(folder);
            this.CreationTime = folder.AccessedAt;
            AccessTime = folder.CreatedAt;

            // Without a child name, Name falls back to the full name just read.
            string name = !string.IsNullOrEmpty(folder.Name) ? folder.Name : str;
            Name = name;
        }
        else
        {
            string str;
            ReadString(value, this.Offset + EmbNameSizeIndex, out str);
            FullName = str;

            // This branch counts two bytes per character plus one, so "abc" gives AlignUp 7.
            int shift = EmbNameSizeIndex + AlignUp(str.Length * 2 + 1, 2);
            var folder = new FileRecord(value, this.Offset + shift);
            Children.Add(folder);
            this.CreationTime = folder.AccessedAt;
            AccessTime = folder.CreatedAt;

            string name = !string.IsNullOrEmpty(folder.Name) ? folder.Name : str;
            Name = name;
        }
    }
}

public partial class RecordEntry
{
    /// <summary>
    /// The class byte of a shell item (the byte after its 2-byte size), which says how the rest of
    /// the item is laid out.
    /// </summary>
    public enum EntryType : byte
    {
        /// <summary>Root folder: a class GUID.</summary>
        Binary = 0x1F,
        /// <summary>Root folder of another namespace: a class GUID.</summary>
        Pair = 0x2E,
        /// <summary>Volume: a drive name such as "C:\".</summary>
        Quad = 0x2F,
        /// <summary>Directory entry, names in the code page.</summary>
        Extended = 0x31,
        /// <summary>File entry, names in the code page.</summary>
        Text = 0x32,
        /// <summary>Directory entry, names in UTF-16.</summary>
        Extra = 0x35,
        /// <summary>File entry, names in UTF-16.</summary>
        Meta = 0x36,
        /// <summary>Directory entry with extension blocks only.</summary>
        Index = 0xB1,
        /// <summary>URI.</summary>
        Custom = 0x61,
        /// <summary>Control panel item: a class GUID.</summary>
        Record = 0x71,
        /// <summary>Users' files folder (a delegate item).</summary>
        Group = 0x74,
        /// <summary>Network location.</summary>
        Number = 0xC3
    }
}

/*
 * Reads a type byte at Offset+3 and a GUID at Offset+14, then takes Name from a GUID lookup.
 */
using System;

[Serializable]
internal sealed class TypeGuidRecord : RecordEntry
{
    private const int EmbBrowserIndex = 3;
    private const int EmbGuidIndex = 14;

    private byte _embBrowserId;

    public byte TypeCode
    {
        get { return _embBrowserId; }
        private set { _embBrowserId = value; }
    }

    public TypeGuidRecord(byte[] value, int offset)
        : base(value, offset)
    {
        TypeCode = value[this.Offset + EmbBrowserIndex];

        Guid guid;
        TryReadGuid(value, this.Offset + EmbGuidIndex, out guid);

        Guid = guid;

        string name;

        // Name gets whatever TryGetGuidName produced, since its success result is not checked.
        TryGetGuidName(guid, out name);
        Name = name;
    }
}

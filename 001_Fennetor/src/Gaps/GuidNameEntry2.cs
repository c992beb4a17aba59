using System;

/// <summary>
/// A root folder item of another name space (class 0x2E): the shell folder GUID at offset 4,
/// named from the known folder GUIDs.
/// </summary>
[Serializable]
internal sealed class GuidNameEntry2 : RecordEntry
{
    private const int GuidIndex = 4;

    public GuidNameEntry2(byte[] value, int offset)
        : base(value, offset)
    {
        Guid guid;
        if (!TryReadGuid(value, this.Offset + GuidIndex, out guid))
            return;

        Guid = guid;

        string name;
        TryGetGuidName(guid, out name);
        Name = name;
    }
}

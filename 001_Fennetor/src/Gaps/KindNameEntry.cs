using System;

/// <summary>
/// A network location item (classes 0x41 to 0x4F): flags at offset 4, then the location (a
/// network name or UNC path) as a code-page string from offset 5, which names the item.
/// </summary>
[Serializable]
internal class KindNameEntry : RecordEntry
{
    private const int LocationIndex = 5;

    public KindNameEntry(byte[] value, int offset)
        : base(value, offset)
    {
        string location;
        ReadAsciiString(value, this.Offset + LocationIndex, out location);
        Name = location;
    }
}

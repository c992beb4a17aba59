/// <summary>
/// A record whose name is the ASCII string three bytes past its base offset.
/// </summary>
public sealed class LabeledRecord : RecordEntry
{
    private const int LabelOffset = 3;

    public LabeledRecord(byte[] data, int offset)
        : base(data, offset)
    {
        ReadAsciiString(data, base.Offset + 3, out var label);
        base.Name = label;
    }
}

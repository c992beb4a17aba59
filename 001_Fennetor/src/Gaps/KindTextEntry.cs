using System;

/// <summary>
/// A network share item (class 0xC3: a network location with flag 0x80), laid out as the other
/// network location items.
/// </summary>
[Serializable]
internal sealed class KindTextEntry : KindNameEntry
{
    public KindTextEntry(byte[] value, int offset)
        : base(value, offset)
    {
    }
}

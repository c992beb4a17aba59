/*
 * Pairs a byte array with a Guid, both set once in the constructor and read-only afterwards.
 */
using System;

public sealed class GuidPayload
{
    private byte[] payload;

    private Guid identifier;

    [NonSerialized]
    internal string Label;

    public byte[] Payload
    {
        get { return payload; }
        private set { payload = value; }
    }

    public Guid Identifier
    {
        get { return identifier; }
        private set { identifier = value; }
    }

    public GuidPayload(byte[] data, Guid identifier)
    {
        if (data == null)
            throw new ArgumentNullException("data");
        // The caller's array is stored by reference, so later changes to it show through Payload.
        Payload = data;
        Identifier = identifier;
    }
}

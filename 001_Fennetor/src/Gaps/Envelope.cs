/// <summary>
/// One size-prefixed block of a <see cref="FileEntry3"/> (its header or its body), kept as the
/// bytes the entry gave it: the entry copies each block into its own stream, so the block is the
/// whole of that stream. Encrypted blocks are kept as they are, undecrypted.
/// </summary>
internal sealed class Envelope
{
    private byte[] data;

    private bool encrypted;

    public static Envelope Read(Fennetor.IO.BinaryReader reader, bool isEncrypted, bool forceEncrypted)
    {
        System.IO.Stream stream = reader.BaseStream;
        Envelope envelope = new Envelope();
        envelope.data = reader.ReadBytes((int)(stream.Length - stream.Position));
        envelope.encrypted = isEncrypted | forceEncrypted;
        return envelope;
    }
}

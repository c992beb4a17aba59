/// <summary>
/// The records block of a <see cref="FileEntry3"/>, kept as the bytes of the block's own stream
/// (undecrypted when the entry is encrypted).
/// </summary>
internal sealed class RecordFactory2
{
    private byte[] data;

    private bool encrypted;

    public static RecordFactory2 Parse(Fennetor.IO.BinaryReader reader, bool isEncrypted)
    {
        System.IO.Stream stream = reader.BaseStream;
        RecordFactory2 records = new RecordFactory2();
        records.data = reader.ReadBytes((int)(stream.Length - stream.Position));
        records.encrypted = isEncrypted;
        return records;
    }
}

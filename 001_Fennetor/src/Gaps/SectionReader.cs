/// <summary>
/// The sections block of a <see cref="FileEntry3"/>, kept as the bytes of the block's own stream
/// (undecrypted when the entry is encrypted).
/// </summary>
internal sealed class SectionReader
{
    private byte[] data;

    private bool encrypted;

    public static SectionReader Parse(Fennetor.IO.BinaryReader reader, bool isEncrypted)
    {
        System.IO.Stream stream = reader.BaseStream;
        SectionReader sections = new SectionReader();
        sections.data = reader.ReadBytes((int)(stream.Length - stream.Position));
        sections.encrypted = isEncrypted;
        return sections;
    }
}

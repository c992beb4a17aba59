/// <summary>
/// Signatures the format table reads by field: PackHeader is the MPEG program stream's pack header
/// (00 00 01 BA), the first bytes of an MPEG-1/MPEG-2 video file.
/// </summary>
internal static class MpegSignatures
{
    public static readonly IChunkSource2 PackHeader = new ByteSignature(0x00, 0x00, 0x01, 0xBA);
}

namespace EvidenceCenter.Base.TypeConverting
{
    /// <summary>
    /// The ways a raw value (text or bytes) can be shown: as it is, as text, as a number, as one of
    /// the time stamp formats, as an address or as a picture. Default comes first, so a column or
    /// value with no converter chosen shows its data unchanged.
    /// </summary>
    public enum SupportedConverterTypes
    {
        Default,
        Text,
        UnicodeString,
        AsciiString,
        Base64,
        UnixTimeLocal,
        UnixTimeUtc,
        Unix48TimeLocal,
        Unix48TimeUtc,
        AppleCocoaTime,
        MacHfsPlusTime,
        WebKitChromeTime,
        DosTime,
        FileTimeLocal,
        FileTimeUtc,
        OleTime,
        ClrDateTime,
        Float,
        Double,
        SignedByte,
        UnsignedByte,
        SignedShort,
        UnsignedShort,
        SignedInt,
        UnsignedInt,
        SignedLong,
        UnsignedLong,
        IPv4,
        IPv6,
        PicturePreview,
        Image
    }
}

/// <summary>
/// The text encoding a SQLite database header names (offset 56): 1, 2 or 3; zero until read.
/// </summary>
public enum HeaderOwner
{
    Utf8 = 1,
    Utf16LittleEndian = 2,
    Utf16BigEndian = 3
}

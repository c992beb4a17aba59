/// <summary>
/// Converts between bytes and characters or strings for one code page.
/// </summary>
public interface IStringCodec
{
	char DecodeChar(byte[] bytes);
	string DecodeString(byte[] bytes);
	byte EncodeChar(char value);
	byte[] EncodeChars(char[] chars);
	int CodePage();
}

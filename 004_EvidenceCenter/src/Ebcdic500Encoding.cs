/// <summary>
/// Converts between bytes and text using the EBCDIC code page 500 encoding returned by
/// Encoding.GetEncoding, and shows a dot for single bytes that decode to nothing.
/// </summary>
public class Ebcdic500Encoding : IStringCodec {
	private System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(500);

	public virtual char DecodeChar(byte[] data) {
		string text = encoding.GetString(data);
		// An empty byte array gives empty text, so the dot stands in.
		if (text.Length <= 0) {
			return '.';
		}
		return text[0];
	}

	public string DecodeString(byte[] data) {
		return encoding.GetString(data);
	}

	public virtual byte EncodeChar(char value) {
		// If a character encodes to several bytes, only the first is kept.
		byte[] bytes = encoding.GetBytes(new char[] { value });
		if (bytes.Length == 0) {
			return 0;
		}
		return bytes[0];
	}

	public byte[] EncodeChars(char[] chars) {
		return encoding.GetBytes(chars);
	}

	public override string ToString() {
		return "EBCDIC (Code Page 500)";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int CodePage() {
		return 5;
	}

	public Ebcdic500Encoding() {
	}
}

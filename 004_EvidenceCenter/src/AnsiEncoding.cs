/// <summary>
/// Maps each byte to the character with the same numeric value, showing control bytes as a dot, and
/// encodes characters by casting them to a byte, so any character code above 255 is cut to its low
/// eight bits.
/// </summary>
public class AnsiEncoding : IStringCodec {
	public virtual char DecodeChar(byte[] data) {
		if (null != data && System.Linq.Enumerable.Any<byte>(data)) {
			byte value = data[0];
			// Only 32–126 and 160–255 pass; 0x0A and 0x7F both show as '.'.
			if (value > 31 && (value <= 126 || value >= 160)) {
				return (char)value;
			}
		}
		return '.';
	}

	public virtual string DecodeString(byte[] data) {
		if (data == null) {
			return new string(new char[0]);
		}
		// Each byte goes through DecodeChar, so an override of it changes whole strings too.
		return new string(System.Linq.Enumerable.ToArray<char>(System.Linq.Enumerable.Select<byte, char>(data, this.DecodeByte)));
	}

	public virtual byte EncodeChar(char value) {
		return ((byte)value);
	}

	public byte[] EncodeChars(char[] chars) {
		return System.Linq.Enumerable.ToArray<byte>(System.Linq.Enumerable.Select<char, byte>(chars, ch => (byte)ch));
	}

	public override string ToString() {
		return "ANSI (Default)";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int CodePage() {
		return 1;
	}

	public AnsiEncoding() {
	}

	private char DecodeByte(byte value) {
		return this.DecodeChar(new byte[] { value });
	}
}

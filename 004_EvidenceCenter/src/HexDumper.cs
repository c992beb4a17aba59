/*
 * Renders bytes as text lines. Each line holds the offset, the hex of up to bytesPerLine bytes and
 * the same bytes decoded with the given encoding. Control characters in the decoded text are
 * replaced by a dot.
 */
using System;
using System.Text;

public static class HexDumper
{
	private const string LineFormat = "{0:X8}: {1}    {2}\r\n";

	private const string ByteFormat = "{0:X2}";

	private const string EmptyByte = "  ";

	private const string Separator = " ";

	private const char ControlReplacement = '·';

	public static string Dump(byte[] data, int bytesPerLine, Encoding encoding)
	{
		StringBuilder stringBuilder = new StringBuilder();
		// bytesPerLine must be above zero, or offset never advances.
		for (int offset = 0; offset < data.Length; offset += bytesPerLine)
		{
			// The last line is padded with filler entries so its hex column lines up with full
			// lines.
			string[] hexBytes = new string[bytesPerLine];
			for (int index = 0; index < bytesPerLine; index++)
			{
				hexBytes[index] = ((offset + index < data.Length) ? string.Format(ProfileHolder.DecodeString("494F5C", 15), data[offset + index]) : ProfileHolder.DecodeString("465E17", 15));
			}
			// Each line's slice is decoded on its own, so a multibyte character that spans two
			// lines is split.
			char[] chars = encoding.GetString(data, offset, Math.Min(bytesPerLine, data.Length - offset)).ToCharArray();
			for (int charIndex = 0; charIndex < chars.Length; charIndex++)
			{
				// Keeps line breaks and tabs from the data out of the text column.
				if (char.IsControl(chars[charIndex]))
				{
					chars[charIndex] = '·';
				}
			}
			stringBuilder.AppendFormat(ProfileHolder.DecodeString("495D0C6F12034E5E1E49534F5D3C", 15), offset, string.Join(ProfileHolder.DecodeString("395D12", 15), hexBytes), new string(chars));
		}
		return stringBuilder.ToString();
	}
}

using System.IO;
using EvidenceCenter.NativeSQLiteParsing.SQLiteStructure.Header;

/// <summary>
/// Reads an encrypted database file (1024-byte pages, each encrypted on its own) as the plain
/// database. The first page is the header: its first 16 bytes hold the salt instead of the SQLite
/// header string, and only the bytes after them are encrypted.
/// </summary>
internal sealed class LegacyPageReader : EncryptedPageStream
{
	private const int PageLength = 1024;

	private const int SaltLength = 16;

	private const int CipherTextLength = 0x3d0;

	private const int IvLength = 0x10;

	public LegacyPageReader(Stream input, ICryptoProvider provider, Stream output, bool leaveOpen = false) : base(HeaderType.SQLiteHeader, PageLength, 0, PageLength, input, provider, output, leaveOpen)
	{
	}

	protected override byte[] DecryptHeader(ICryptoProvider provider, byte[] header)
	{
		if (header.Length != PageLength)
		{
			return header;
		}
		byte[] cipherText = ArrayExtensions.Slice(header, SaltLength, CipherTextLength - SaltLength);
		byte[] iv = ArrayExtensions.Slice(header, CipherTextLength, IvLength);
		byte[] plain = ArrayExtensions.Append(SqlSyntaxConstants.HeaderBytes, provider.DeriveKey(iv, cipherText, 0));
		if (plain.Length < PageLength)
		{
			System.Array.Resize(ref plain, PageLength);
		}
		return plain;
	}
}

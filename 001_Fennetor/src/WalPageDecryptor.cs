/*
 * Reads WAL pages through the base stream with fixed sizes 32, 24 and 1024 and passes the header
 * through unchanged. Each page is a pageOffset-byte prefix kept as read, joined to pageSize bytes
 * decrypted by DecryptPage.
 */
using System.IO;
using EvidenceCenter.NativeSQLiteParsing.SQLiteStructure.Header;

internal sealed class WalPageDecryptor : EncryptedPageStream
{
	public WalPageDecryptor(Stream input, ICryptoProvider provider, Stream output, bool leaveOpen = false) : base(HeaderType.WalHeader, 32, 24, 1024, input, provider, output, leaveOpen)
	{
	}

	protected override byte[] DecryptHeader(ICryptoProvider provider, byte[] header)
	{
		return header;
	}

	protected override byte[] ReadPage()
	{
		byte[] array = StreamExtensions.ReadBytes(this.baseStream, this.pageOffset);
		byte[] src = DecryptPage(this.cipher, StreamExtensions.ReadBytes(this.baseStream, this.pageSize));
		return ArrayExtensions.Append(array, src);
	}
}

/// <summary>
/// Attempts to decrypt bytes with a key, returning success and the result through an out array.
/// </summary>
public interface IDecryptor
{
	bool TryDecrypt(byte[] input, byte[] key, out byte[] output, string password = "", bool strict = true);
}

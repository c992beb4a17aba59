/// <summary>
/// Decrypts the pages of an encrypted database file.
/// </summary>
public interface ICryptoProvider
{
    /// <summary>
    /// The plain bytes of <paramref name="data"/>, decrypted with the initialisation vector
    /// <paramref name="iv"/>.
    /// </summary>
    byte[] DeriveKey(byte[] iv, byte[] data, int length);
}

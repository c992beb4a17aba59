/// <summary>
/// The key derivation a page decryptor runs.
/// </summary>
public enum CryptoOperation
{
    Default
}

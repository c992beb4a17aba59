/*
 * Numbered implicitly from Undefined = 0. FailedToDecrypt and FailedDecrypt are separate values.
 */
namespace Fennetor.IO.Handles
{
    public enum EncryptionStatus
    {
        Undefined,
        NoPasswordInformation,
        Decrypted,
        FailedToDecrypt,
        NotSupported,
        None,
        Encrypted,
        Unknown,
        Ok,
        FailedDecrypt,
        DecryptionRequired,
        Unnecessary
    }
}

/*
 * Container formats numbered from 1, so default value 0 matches no member.
 */
namespace Fennetor.Core.DataModel.Encryption
{
    public enum EncryptedContainerType
    {
        TrueCrypt = 1,
        VeraCrypt,
        DriveCrypt
    }
}

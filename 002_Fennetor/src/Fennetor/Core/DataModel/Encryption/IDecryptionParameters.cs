/*
 * Mutable set of inputs for unlocking encrypted data: credentials and salt, container type and
 * VeraCrypt PIM, recovery and machine keys, paths to registry, key and preference files, device
 * identifiers, and keychain and keystore keys. Every member has a getter and setter. As an
 * interface, it sets no rule on which combinations are filled.
 */
using System;

namespace Fennetor.Core.DataModel.Encryption
{
    public interface IDecryptionParameters
    {
        string UserName
        {
            get; set;
        }

        string Password
        {
            get; set;
        }

        byte[] PasswordSalt
        {
            get; set;
        }

        string WipeKeyFileName
        {
            get; set;
        }

        /// <summary>
        /// Nullable, so null means no container type was chosen, apart from the numbered TrueCrypt,
        /// VeraCrypt and DriveCrypt values.
        /// </summary>
        EncryptedContainerType? EncryptedContainerType
        {
            get; set;
        }

        /// <summary>
        /// Unsigned 32-bit, so a negative PIM cannot be represented.
        /// </summary>
        UInt32 VeraCryptPim
        {
            get; set;
        }

        string McAfeeMachineKey 
        {
            get; set;
        }

        string BitlockerRecoveryKey 
        {
            get; set;
        }

        string UserPassword 
        {
            get; set;
        }

        string ProtectionFolder 
        {
            get; set;
        }

        string DropboxRegFilePath 
        {
            get; set;
        }

        bool TryUnderCurrentUser 
        {
            get; set;
        }

        string IMEI 
        {
            get; set;
        }

        string Uin 
        {
            get; set;
        }

        string WhatsAppKeyFilePath 
        {
            get; set;
        }

        bool PasswordIsUnknown 
        {
            get; set;
        }

        string SecurityRegFilePath 
        {
            get; set;
        }

        string SystemRegFilePath 
        {
            get; set;
        }

        string SecureMessagePrefsFilePath 
        {
            get; set;
        }

        string UserStorageDeviceKeyFilePath 
        {
            get; set;
        }
        
        string KeychainKey 
        {
            get; set;
        }

        string KeystoreKey 
        {
            get; set;
        }
    }
}

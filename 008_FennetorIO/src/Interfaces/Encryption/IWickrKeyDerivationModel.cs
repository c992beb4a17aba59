namespace Fennetor.IO.Interfaces.Encryption
{
    /// <summary>
    /// Each method returns raw key bytes; the caller handles them.
    /// </summary>
    public interface IWickrKeyDerivationModel
    {
        /// <summary>
        /// Computes decryption key for BELT records from a pair of encrypted keys
        /// </summary>
        /// <param name="keyFromKeychain">The key stored in device keychain</param>
        /// <param name="keychainEncryptedKey">data from the ForensicStorage.kcd</param>
        /// <param name="deviceId">UUID of the device decryption key has been extracted from</param>
        /// <param name="bundleId">Application bundle id (e.g.	com.mywickr.wickr3ios)</param>
        /// <returns>ECC key to decrypt BELT records</returns>
        byte[] ByKeychain(string keyFromKeychain, byte[] keychainEncryptedKey, string deviceId, string bundleId);

        /// <summary>
        /// Computes decryption key for BELT records from a pair of encrypted keys
        /// </summary>
        /// <param name="userPassword">Password that was set on the device with Wickr app</param>
        /// <param name="passwordEncryptedKey"></param>
        /// <returns>ECC key to decrypt BELT records</returns>
        byte[] ByPassword(string userPassword, byte[] passwordEncryptedKey);

        /// <summary>
        /// Computes decryption key for BELT records from a pair of encrypted keys
        /// </summary>
        /// <param name="userPassword">Password that was set on the device with Wickr app</param>
        /// <param name="passwordEncryptedKey"></param>
        /// <returns>ECC key to decrypt BELT records</returns>
        byte[] ByPasswordExtended(string userPassword, byte[] passwordEncryptedKey);

        /// <summary>
        /// Computes a key to open Wickr Pro backup files
        /// </summary>
        /// <param name="keyFromKckFile">key obtained during account data extraction</param>
        /// <param name="kcdEncryptedKey">encrypted key obtained during account data extraction</param>
        /// <param name="deviceId">UUID of the device encrpted key has been extracted from</param>
        byte[] ByDeviceId(byte[] keyFromKckFile, byte[] kcdEncryptedKey, string deviceId);
    }
}

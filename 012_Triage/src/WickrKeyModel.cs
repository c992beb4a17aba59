/*
 * Key derivation model whose four entry points all throw NotImplementedException, so a caller gets
 * an exception instead of key bytes.
 */
using System;
using Fennetor.IO.Interfaces.Encryption;

internal class WickrKeyModel : IWickrKeyDerivationModel
{
	public byte[] ByKeychain(string keyFromKeychain, byte[] keychainEncryptedKey, string deviceId, string bundleId)
	{
		throw new NotImplementedException();
	}

	public byte[] ByPassword(string userPassword, byte[] passwordEncryptedKey)
	{
		throw new NotImplementedException();
	}

	public byte[] ByPasswordExtended(string userPassword, byte[] passwordEncryptedKey)
	{
		throw new NotImplementedException();
	}

	public byte[] ByDeviceId(byte[] keyFromKckFile, byte[] kcdEncryptedKey, string deviceId)
	{
		throw new NotImplementedException();
	}
}

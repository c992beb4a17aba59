/*
 * Holds the credentials, keys and file paths used to open encrypted evidence, and keeps part of
 * them as a row of the DecryptionParameters table in the main database group. The EntityBase base
 * drives storage. To save, it asks for column names and values, which are two arrays of the same
 * eight entries. To load, it calls the reader initializer, which fills those same eight properties
 * and returns this instance. Properties outside those eight keep their defaults on a record loaded
 * from the database.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Fennetor.Core.DataModel.Encryption;
using EvidenceCenter.Database;

public sealed class DecryptionParametersRecord : EntityBase<DecryptionParametersRecord>, IDecryptionParameters
{
    /// <summary>
    /// Marked NonSerialized, so runtime serialization skips this field; it is also not among the
    /// stored columns.
    /// </summary>
    [NonSerialized]
    internal string transientValue;

    public string UserName { get; set; }

    public string Password { get; set; }

    public byte[] PasswordSalt { get; set; }

    public string WipeKeyFileName { get; set; }

    public EncryptedContainerType? EncryptedContainerType { get; set; }

    public uint VeraCryptPim { get; set; }

    public string McAfeeMachineKey { get; set; }

    public string BitlockerRecoveryKey { get; set; }

    public string UserPassword { get; set; }

    public string ProtectionFolder { get; set; }

    public string DropboxRegFilePath { get; set; }

    public bool TryUnderCurrentUser { get; set; }

    public string IMEI { get; set; }

    public string Uin { get; set; }

    public string WhatsAppKeyFilePath { get; set; }

    public bool PasswordIsUnknown { get; set; }

    public string SecurityRegFilePath { get; set; }

    public string SystemRegFilePath { get; set; }

    public string SecureMessagePrefsFilePath { get; set; }

    public string UserStorageDeviceKeyFilePath { get; set; }

    public string KeychainKey { get; set; }

    public string KeystoreKey { get; set; }

    public override string TableName
    {
        get { return "DecryptionParameters"; }
    }

    public override DbGroup DbGroup
    {
        get { return DbGroup.Main; }
    }

    public DecryptionParametersRecord()
    {
    }

    /// <summary>
    /// Sets only the password; every other property stays at its default, such as a null container
    /// type, a zero PIM and false flags.
    /// </summary>
    public DecryptionParametersRecord(string password)
    {
        Password = password;
    }

    /// <summary>
    /// Copies eleven members of the given parameters; the others, such as the WhatsApp, keychain
    /// and registry-prefs paths, stay unset. A null argument throws NullReferenceException on the
    /// first read.
    /// </summary>
    public DecryptionParametersRecord(IDecryptionParameters parameters)
    {
        UserName = parameters.UserName;
        Password = parameters.Password;
        PasswordSalt = parameters.PasswordSalt;
        WipeKeyFileName = parameters.WipeKeyFileName;
        EncryptedContainerType = parameters.EncryptedContainerType;
        VeraCryptPim = parameters.VeraCryptPim;
        McAfeeMachineKey = parameters.McAfeeMachineKey;
        BitlockerRecoveryKey = parameters.BitlockerRecoveryKey;
        PasswordIsUnknown = parameters.PasswordIsUnknown;
        SecurityRegFilePath = parameters.SecurityRegFilePath;
        SystemRegFilePath = parameters.SystemRegFilePath;
    }

    /// <summary>
    /// Kept in the same order as GetSpecificValuesToStore, entry for entry; a new column needs a
    /// matching value at the same index and a matching read in InitializeSpecificByReader.
    /// </summary>
    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
        return new string[]
        {
            "UserName",
            "Password",
            "PasswordSalt",
            "WipeKeyFileName",
            "EncryptedContainerType",
            "VeraCryptPim",
            "McAfeeMachineKey",
            "BitlockerRecoveryKey"
        };
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
        return new object[]
        {
            UserName,
            Password,
            PasswordSalt,
            WipeKeyFileName,
            EncryptedContainerType,
            VeraCryptPim,
            McAfeeMachineKey,
            BitlockerRecoveryKey
        };
    }

    protected override DecryptionParametersRecord InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        UserName = DataReaderExtensions2.GetString(reader, "UserName");
        Password = DataReaderExtensions2.GetString(reader, "Password");
        PasswordSalt = DataReaderExtensions2.GetValue<byte[]>(reader, "PasswordSalt");
        WipeKeyFileName = DataReaderExtensions2.GetString(reader, "WipeKeyFileName");

        // Read as a nullable int so a null column gives a null container type instead of the
        // enum's zero member; a stored 3 becomes the member whose value is 3.
        int? containerType = DataReaderExtensions2.GetNullableInt(reader, "EncryptedContainerType");
        EncryptedContainerType = containerType.HasValue
            ? (Fennetor.Core.DataModel.Encryption.EncryptedContainerType?)(Fennetor.Core.DataModel.Encryption.EncryptedContainerType)containerType.Value
            : null;

        // The PIM column is read as a signed int and then cast to uint.
        VeraCryptPim = (uint)DataReaderExtensions2.GetInt(reader, "VeraCryptPim");
        McAfeeMachineKey = DataReaderExtensions2.GetString(reader, "McAfeeMachineKey");
        BitlockerRecoveryKey = DataReaderExtensions2.GetString(reader, "BitlockerRecoveryKey");
        return this;
    }

    public override string ToString()
    {
        // Returns a fixed mask instead of any property, so formatting the record shows no password
        // or key.
        return "********";
    }
}

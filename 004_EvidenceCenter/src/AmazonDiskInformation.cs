/*
 * Keeps a disk record's access key id and access key under DPAPI protection while stored, and as
 * plain text while they sit in Properties. The base class passes Properties through EncryptSecrets
 * when it serializes them and through DecryptSecrets after it reads a row. Both keys go out as
 * Base64 of DPAPI output bound to the current Windows user, and come back as UTF-8 text. If
 * decryption fails, both keys are dropped, so HasAccessKey reports false until SetCredentials
 * stores new ones.
 */
using Fennetor.Core.DataModel.Disk;
using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Text;

public class AmazonDiskInformation : DiskInformationBase, IRecordInitializer<AmazonDiskInformation>
{
    const DataProtectionScope ProtectionScope = DataProtectionScope.CurrentUser;
    /// <summary>
    /// Used as the extra entropy for both Protect and Unprotect; a blob only unprotects with the
    /// same entropy and the same user.
    /// </summary>
    static readonly byte[] Entropy = Encoding.UTF8.GetBytes("DPAPI_ENTROPY_PLACEHOLDER");

    [Obsolete("Used only by ORM")]
    public AmazonDiskInformation()
    {
    }

    public AmazonDiskInformation(string name, IDictionary<string, string> values)
        : base(name, values)
    {
    }

    public bool HasAccessKey()
    {
        return Properties.ContainsKey("AmazonAccessKey");
    }

    public void SetCredentials(string accessKeyId, string accessKey)
    {
        // Properties keep the plain values; Save encrypts a copy, so this object still sees the
        // clear keys afterwards.
        Properties["AmazonAccessKeyId"] = accessKeyId;
        Properties["AmazonAccessKey"] = accessKey;
        Save();
    }

    /// <summary>
    /// Returns this object typed as the subclass to satisfy
    /// IRecordInitializer&lt;AmazonDiskInformation&gt;; the base reader does the loading.
    /// </summary>
    public AmazonDiskInformation InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        base.InitializeByReader(dbEngine, reader, additionalArg);
        return this;
    }

    protected override IDictionary<string, string> EncryptSecrets(IDictionary<string, string> values)
    {
        // Works on a copy so the live Properties stay plain text; keys that are absent stay
        // absent.
        Dictionary<string, string> result = new Dictionary<string, string>(values);
        ProtectValue(result, "AmazonAccessKeyId");
        ProtectValue(result, "AmazonAccessKey");
        return result;
    }

    protected override IDictionary<string, string> DecryptSecrets(IDictionary<string, string> values)
    {
        Dictionary<string, string> result = new Dictionary<string, string>(values);
        try
        {
            UnprotectValue(result, "AmazonAccessKeyId");
            UnprotectValue(result, "AmazonAccessKey");
            return result;
        }
        catch (CryptographicException)
        {
            // A blob from another user or made with different entropy fails here; both keys are
            // removed even if the id decrypted, so callers see no credentials rather than
            // ciphertext.
            result.Remove("AmazonAccessKeyId");
            result.Remove("AmazonAccessKey");
            return result;
        }
    }

    public static AmazonDiskInformation FromAmazonObject(AmazonObjectInfo info)
    {
        if (info == null)
        {
            // A null source gives a null record rather than an exception.
            return null;
        }

        // The display name is the file-name part of ObjectKey, while the full key is kept in the
        // properties.
        return new AmazonDiskInformation(Fennetor.IO.Path.GetFileName(info.ObjectKey),
            new Dictionary<string, string>
            {
             { "AmazonAccessKeyId", info.AccessKeyId },
             { "AmazonAccessKey", info.AccessKey },
             { "AmazonBucket", info.Bucket },
             { "AmazonRegion", info.Region },
             { "AmazonObjectKey", info.ObjectKey }
            });
    }

    static void ProtectValue(IDictionary<string, string> values, string key)
    {
        string text;
        if (!values.TryGetValue(key, out text))
        {
            return;
        }

        byte[] array = ProtectedData.Protect(Encoding.UTF8.GetBytes(text), Entropy, DataProtectionScope.CurrentUser);
        // Base64 makes the encrypted bytes fit in the string dictionary; UnprotectValue reverses
        // both steps.
        values[key] = Convert.ToBase64String(array);
    }

    static void UnprotectValue(IDictionary<string, string> values, string key)
    {
        string text;
        if (!values.TryGetValue(key, out text))
        {
            return;
        }

        byte[] bytes = ProtectedData.Unprotect(Convert.FromBase64String(text), Entropy, ProtectionScope);
        values[key] = Encoding.UTF8.GetString(bytes);
    }
}

/*
 * Persists a disk's display name and a string-to-string property bag as one row of the
 * DiskInformation table in the main database group. Properties are stored as Base64 text of a
 * protobuf-serialized dictionary after passing through EncryptSecrets, and on load they are
 * deserialized and then passed through DecryptSecrets. Both hooks return their input unchanged
 * here and are overridden by AmazonDiskInformation. Create picks the concrete class from the disk
 * location, and Save queues only the serialized column through the primary filter's model helper.
 * Serialization and deserialization swallow every error, turning it into an empty string or an
 * empty dictionary.
 */
using Fennetor.Core.DataModel.Disk;
using Fennetor.IO.Handles;
using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

public class DiskInformationBase : EntityBase<DiskInformationBase>, IDiskInformation
{
    const string SerializedInformationField = "SerializedInformation";

    string displayName;
    /// <summary>
    /// Null after the ORM constructor until a row is read, or when null is passed in; PhoneNumber
    /// checks for that.
    /// </summary>
    IDictionary<string, string> properties;

    public string DisplayName
    {
        get { return displayName; }
        private set { displayName = value; }
    }

    public IDictionary<string, string> Properties
    {
        get { return properties; }
    }

    public void SetProperties(IDictionary<string, string> value)
    {
        // Keeps the caller's reference without copying, so later changes by the caller show
        // through.
        properties = value;
    }

    public override string TableName
    {
        get { return "DiskInformation"; }
    }

    public override EvidenceCenter.Database.DbGroup DbGroup
    {
        get { return EvidenceCenter.Database.DbGroup.Main; }
    }

    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
        // Pairs by position with GetSpecificValuesToStore: DisplayName with the name,
        // SerializedInformation with the encoded properties; keep both orders in step.
        return new[] { "DisplayName", SerializedInformationField };
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
        return new object[] { DisplayName, SerializeProperties() };
    }

    [Obsolete("Used only by ORM")]
    public DiskInformationBase()
    {
    }

    public DiskInformationBase(string name, IDictionary<string, string> values)
    {
        DisplayName = name;
        SetProperties(values);
    }

    protected override DiskInformationBase InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        DisplayName = DataReaderExtensions2.GetString(reader, "DisplayName");
        // Decodes Base64, then deserializes with protobuf, then decrypts; a missing or unreadable
        // column yields an empty dictionary rather than null.
        SetProperties(DecryptSecrets(DeserializeDictionary(DataReaderExtensions2.GetString(reader, SerializedInformationField))));
        return this;
    }

    static IDictionary<string, string> DeserializeDictionary(string data)
    {
        Dictionary<string, string> result = new Dictionary<string, string>();
        if (!string.IsNullOrEmpty(data))
        {
            try
            {
                using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(data)))
                {
                    return ProtoBuf.Serializer.Deserialize<Dictionary<string, string>>(stream);
                }
            }
            catch
            {
                return result;
            }
        }

        return result;
    }

    protected static string SerializeDictionary(IDictionary<string, string> values)
    {
        if (values == null)
        {
            // An empty string round-trips: DeserializeDictionary turns it back into an empty
            // dictionary.
            return string.Empty;
        }
        try
        {
            using (MemoryStream stream = new MemoryStream())
            {
                ProtoBuf.Serializer.Serialize<IDictionary<string, string>>(stream, values);
                return Convert.ToBase64String(stream.ToArray());
            }
        }
        catch
        {
            return string.Empty;
        }
    }

    public string PhoneNumber
    {
        get
        {
            if (Properties == null)
            {
                return string.Empty;
            }

            string value;
            // TryGetValue leaves value null when the key is missing, so the result is null there
            // but an empty string when there are no properties at all.
            Properties.TryGetValue("Phone Number", out value);
            return value;
        }
    }

    protected virtual IDictionary<string, string> EncryptSecrets(IDictionary<string, string> values)
    {
        return values;
    }

    protected virtual IDictionary<string, string> DecryptSecrets(IDictionary<string, string> values)
    {
        return values;
    }

    protected void Save()
    {
        // Only the SerializedInformation column is passed, so DisplayName is not rewritten by this
        // call.
        AppServices.GetPrimaryFilter().ModelHelper.QueueInsert(
            (IDbRecord)this,
            (IEnumerable<string>)new string[1] { SerializedInformationField },
            new string[1] { SerializeProperties() });
    }

    string SerializeProperties()
    {
        // Encrypts a copy for storage; Properties itself is left untouched.
        return SerializeDictionary(EncryptSecrets(Properties));
    }

    public static DiskInformationBase Create(string name, IEnumerable<KeyValuePair<string, string>> values = null, DiskLocation location = DiskLocation.Physical)
    {
        // The ?? fallback guarantees a non-null dictionary when the helper returns null, for
        // example when values is omitted.
        IDictionary<string, string> dictionary = EnumerableExtensions.ToDictionaryWithValues(values, (KeyValuePair<string, string> pair) => pair.Key, (KeyValuePair<string, string> pair) => pair.Value, (IEqualityComparer<string>)null)
            ?? new Dictionary<string, string>();
        // Physical gives a plain record; any other location gives an AmazonDiskInformation with
        // the same name and values.
        if (location == DiskLocation.Physical)
        {
            return new DiskInformationBase(name, dictionary);
        }

        return new AmazonDiskInformation(name, dictionary);
    }
}

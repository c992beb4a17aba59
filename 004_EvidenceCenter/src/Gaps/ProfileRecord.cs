/// <summary>A profile row as the artifact stores read it: id, path, hash and data type.</summary>
public sealed class ProfileRecord
{
    private readonly int id;
    private readonly string path;
    private readonly string hash;
    private readonly int dataTypeId;

    public ProfileRecord(int id, string path, string hash, int dataTypeId)
    {
        this.id = id;
        this.path = path;
        this.hash = hash;
        this.dataTypeId = dataTypeId;
    }

    public int GetId() => id;

    /// <summary>The profile's hash, which keys its rows in the artifact tables.</summary>
    public string GetKey() => hash;

    public int GetDataTypeId() => dataTypeId;
}

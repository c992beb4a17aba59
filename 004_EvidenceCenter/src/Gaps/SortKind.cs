/// <summary>A profile's encrypted-data status as stored in FoundEncryptedData: Sort1 means encrypted data was found.</summary>
public enum SortKind
{
    Sort0,
    Sort1
}

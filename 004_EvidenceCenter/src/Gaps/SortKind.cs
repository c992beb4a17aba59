/// <summary>A profile's encrypted-data status as stored in FoundEncryptedData: Sort1 means encrypted data was found.</summary>
public enum SortKind
{
    Sort0,
    Sort1,
    /// <summary>The analyzer found encrypted data in the profile (the same stored value as Sort1).</summary>
    Encrypted = Sort1,
    /// <summary>Encrypted data is present in the profile (the same stored value as Sort1).</summary>
    Present = Sort1,
    /// <summary>The data is encrypted but the payload it carries is not.</summary>
    DataIsEncryptedPayloadIsNot
}

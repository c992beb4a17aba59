/// <summary>
/// Name and signature (media type) of an attached file, from which its file category is worked out.
/// </summary>
public interface IFileMetadata2
{
    string Name { get; }
    string Signature { get; }
}

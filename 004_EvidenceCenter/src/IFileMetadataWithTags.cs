/// <summary>
/// File metadata extended with a string array of tags.
/// </summary>
public interface IFileMetadataWithTags : IFileMetadata, IItemInfo
{
	string[] Tags { get; }
}

/// <summary>
/// File details: name, path, extension, hash bytes and description.
/// </summary>
public interface IFileMetadata : IItemInfo
{
	string Name { get; }
	string Path { get; }
	string Extension { get; }
	byte[] Hash { get; }
	string Description { get; }
}

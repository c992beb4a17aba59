
/// <summary>
/// Hash set entry that can be selected and tracks both a stored and a full database path.
/// </summary>
public interface IHashSetDescriptor
{
	int Id { get; }
	bool IsSelected { get; set; }
	HashSetDescriptorType Type { get; }
	string Path { get; }
	string Label { get; set; }
	/// <summary>
	/// This relative path is settable, while WelrafenHashSetDbFullPath is read-only and derived.
	/// </summary>
	string WelrafenHashSetDbPath { get; set; }
	string WelrafenHashSetDbFullPath { get; }
	int PrefixLength { get; }
	int FilesInFolder { get; }
	int FoldersCount { get; }
}

/// <summary>
/// Mutable counts of files, folders, artifacts and entries for one key.
/// </summary>
public interface IIndexCounters : IKeyAbstraction
{
	int FileCount { get; set; }
	int FolderCount { get; set; }
	int ArtifactCount { get; set; }
	int EntryCount { get; set; }
}

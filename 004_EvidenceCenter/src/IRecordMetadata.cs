/// <summary>
/// Export metadata of one file record (name, dates, size, hashes, location), as built by FileTypeResolver.BuildArtifactRecord.
/// </summary>
public interface IRecordMetadata
{
}

/// <summary>
/// A record whose content is copied into the case data file: CaseDataId is the offset of that copy,
/// CaseDatabase.NotStoredOffset until the content is written (CaseDatabase.WriteStreams).
/// </summary>
public interface ArtifactRecord
{
    long CaseDataId { get; set; }
}

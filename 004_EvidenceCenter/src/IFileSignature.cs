/// <summary>
/// Describes a file signature by its header and footer bytes, maximum length, file extensions and
/// deleted flag, identified by both Id and Guid.
/// </summary>
public interface IFileSignature
{
    int Id { get; set; }

    string Name { get; set; }

    byte[] Header { get; set; }

    byte[] Footer { get; set; }

    int MaxLength { get; set; }

    bool Deleted { get; set; }

    string Guid { get; set; }
    EvidenceCenter.Base.DataProfileType DataProfile { get; }

    string FileExtensions { get; set; }
}

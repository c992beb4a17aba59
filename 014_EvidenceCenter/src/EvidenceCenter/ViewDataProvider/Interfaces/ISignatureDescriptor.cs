namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    /// <summary>
    /// A carver signature: the bytes that open and close a file of one kind, with its name and
    /// file extensions.
    /// </summary>
    public interface ISignatureDescriptor
    {
        string Guid { get; }
        string Name { get; }
        byte[] Header { get; }
        byte[] Footer { get; }
        string FileExtensions { get; }
        int MaxLength { get; }
    }
}

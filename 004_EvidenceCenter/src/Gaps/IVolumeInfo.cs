/// <summary>The stored path of an artifact's source: its label and the size figures read from it.</summary>
public interface IVolumeInfo
{
    string Label { get; }

    string Serial { get; }

    long TotalSize { get; }

    long FreeSize { get; }
    ISourceCatalog Root();
}

/// <summary>A picture whose size, hashes, times and camera are exported; GetFileAttributes gives them.</summary>
public interface IDetectionResult
{
    IFileAttributes VicsExportData { get; }
}

public static class DetectionResultExtensions
{
    public static IFileAttributes GetFileAttributes(this IDetectionResult item) => item.VicsExportData;
}

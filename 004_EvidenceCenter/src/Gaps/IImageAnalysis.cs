/// <summary>A media file whose name and times are exported; GetFileTimes gives them.</summary>
public interface IImageAnalysis
{
    IFileTimes LaceExportData { get; }
}

public static class ImageAnalysisExtensions
{
    public static IFileTimes GetFileTimes(this IImageAnalysis item) => item.LaceExportData;
}

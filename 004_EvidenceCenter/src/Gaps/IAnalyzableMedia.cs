/// <summary>A picture or video whose export record is built; GetRecordMetadata gives that record.</summary>
public interface IAnalyzableMedia
{
    IRecordMetadata S21ExportData { get; }
}

public static class AnalyzableMediaExtensions
{
    public static IRecordMetadata GetRecordMetadata(this IAnalyzableMedia item) => item.S21ExportData;
}

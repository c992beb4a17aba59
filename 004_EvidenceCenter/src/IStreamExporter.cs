/// <summary>
/// Source of a content stream that can be exported to another stream.
/// </summary>
public interface IStreamExporter
{
}

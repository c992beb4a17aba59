/// <summary>
/// Source of a content stream that can be written out to another stream.
/// </summary>
public interface IStreamWriter
{
}

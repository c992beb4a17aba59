/// <summary>
/// Marks the evaluators that describe what they mark on a picture.
/// </summary>
public interface IPictureMetadata
{
}

/// <summary>
/// A file that can be shown as a preview (a picture). The record classes list it; no caller reads
/// a member through it.
/// </summary>
public interface IPreviewable
{
}

/// <summary>
/// A bookmark of the open case, under which items are kept.
/// </summary>
public interface IBookmark
{
}

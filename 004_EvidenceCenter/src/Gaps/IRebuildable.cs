/// <summary>
/// An artifact with bookmark-id slots (a slot at zero or less is empty) that it writes back to its
/// store on Rebuild.
/// </summary>
public interface IRebuildable : IKeyAbstraction
{
    int[] BookmarkIds { get; set; }

    void Rebuild();
}

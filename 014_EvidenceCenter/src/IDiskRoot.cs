/// <summary>
/// A data source (disk, image or device) at the top of the case tree.
/// </summary>
public interface IDiskRoot
{
}

/// <summary>
/// Extension giving any IFileNode's location by delegating to its FullPath2 method.
/// </summary>
public static class EntryLocator
    {
    public static string ResolveLocation(this IFileNode node)
        {
        return node.FullPath2();
        }
    }

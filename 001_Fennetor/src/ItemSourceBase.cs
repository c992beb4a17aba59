using System.Collections.Generic;

/// <summary>
/// Gives a search the profile sources to run: those offered each file, and those offered each
/// folder.
/// </summary>
public abstract class ItemSourceBase
{
    public abstract void FindArtifacts(out List<IProfileSearchStrategy> primary, out List<IProfileSearchStrategy> secondary);
}

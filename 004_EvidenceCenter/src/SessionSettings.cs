using System;

/// <summary>
/// Members here hide the base ones with new rather than override them, so whether a call reaches
/// these fields or SessionBase's depends on the static type of the reference.
/// </summary>
public class SessionSettings : SessionBase
{
    private int count;

    private string duration;

    private int description;

    private string locator;

    [NonSerialized]
    internal string CacheKey;

    public new int GetCount()
    {
        return this.count;
    }

    /// <summary>
    /// Writes this class's count field; the base level field stays unchanged.
    /// </summary>
    internal new void SetLevel(int A_0)
    {
        this.count = A_0;
    }

    public new string GetDuration()
    {
        return this.duration;
    }

    internal new void SetAuthor(string A_0)
    {
        this.duration = A_0;
    }

    public new int GetDescription()
    {
        return this.description;
    }

    internal new void SetCount(int A_0)
    {
        this.description = A_0;
    }

    public new string ToLocator()
    {
        return this.locator;
    }

    internal new void SetDescription(string A_0)
    {
        this.locator = A_0;
    }
}

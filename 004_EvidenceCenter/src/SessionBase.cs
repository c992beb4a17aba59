using System;

public class SessionBase
{
    private int level;

    private string title;

    private string author;

    private int count;

    /// <summary>
    /// Kept as a TimeSpan here, while SessionSettings keeps its own separate string field under the
    /// same name.
    /// </summary>
    private TimeSpan duration;

    private string description;

    /// <summary>
    /// Marked NonSerialized, so serializers that honour the attribute skip it.
    /// </summary>
    [NonSerialized]
    internal string Signature;

    public int GetLevel()
    {
        return this.level;
    }

    internal void SetLevel(int A_0)
    {
        this.level = A_0;
    }

    public string GetTitle()
    {
        return this.title;
    }

    internal void SetTitle(string A_0)
    {
        this.title = A_0;
    }

    public string GetAuthor()
    {
        return this.author;
    }

    internal void SetAuthor(string A_0)
    {
        this.author = A_0;
    }

    public int GetCount()
    {
        return this.count;
    }

    internal void SetCount(int A_0)
    {
        this.count = A_0;
    }

    public TimeSpan GetDuration()
    {
        return this.duration;
    }

    internal void SetDuration(TimeSpan A_0)
    {
        this.duration = A_0;
    }

    public string GetDescription()
    {
        return this.description;
    }

    internal void SetDescription(string A_0)
    {
        this.description = A_0;
    }

    /// <summary>
    /// Builds a new locator from the current title on every call. Through a SessionSettings
    /// reference, the hiding ToLocator returns its stored string instead.
    /// </summary>
    public Uri ToLocator()
    {
        return LocatorFactory.CreateUri(this.GetTitle());
    }
}

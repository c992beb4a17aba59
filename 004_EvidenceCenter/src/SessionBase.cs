/*
 * Holds a session's level, title, author, count, duration and description behind public getters
 * and internal setters, so only code in the same assembly can change them. ToLocator derives a Uri
 * from the current title through LocatorFactory.
 */
using System;

public class SessionBase
{
    private int level;

    private string title;

    private string author;

    private int count;

    private TimeSpan duration;

    private string description;

    /// <summary>
    /// NonSerialized tells serializers that honor the attribute to leave Signature out of stored
    /// state.
    /// </summary>
    [NonSerialized]
    internal string Signature;

    public int GetLevel()
    {
        return this.level;
    }

    internal void SetLevel(int value)
    {
        this.level = value;
    }

    public string GetTitle()
    {
        return this.title;
    }

    internal void SetTitle(string value)
    {
        this.title = value;
    }

    public string GetAuthor()
    {
        return this.author;
    }

    internal void SetAuthor(string value)
    {
        this.author = value;
    }

    public int GetCount()
    {
        return this.count;
    }

    internal void SetCount(int value)
    {
        this.count = value;
    }

    public TimeSpan GetDuration()
    {
        return this.duration;
    }

    internal void SetDuration(TimeSpan value)
    {
        this.duration = value;
    }

    public string GetDescription()
    {
        return this.description;
    }

    internal void SetDescription(string value)
    {
        this.description = value;
    }

    /// <summary>
    /// Built on each call, so the Uri follows the latest SetTitle value.
    /// </summary>
    public Uri ToLocator()
    {
        return LocatorFactory.CreateUri(this.GetTitle());
    }
}

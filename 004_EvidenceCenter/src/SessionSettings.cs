/*
 * Extends SessionBase with separate count, duration, description and locator fields and hides base
 * accessors with new, so each call resolves by the reference's static type; a SessionBase
 * reference still reaches the base fields.
 */
using System;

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

    internal new void SetLevel(int value)
    {
        this.count = value;
    }

    public new string GetDuration()
    {
        return this.duration;
    }

    internal new void SetAuthor(string value)
    {
        this.duration = value;
    }

    public new int GetDescription()
    {
        return this.description;
    }

    internal new void SetCount(int value)
    {
        this.description = value;
    }

    /// <summary>
    /// Returns the stored locator string, not the Uri the base builds from the title.
    /// </summary>
    public new string ToLocator()
    {
        return this.locator;
    }

    internal new void SetDescription(string value)
    {
        this.locator = value;
    }
}

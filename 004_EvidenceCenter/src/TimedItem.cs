/*
 * Read-only record of an item's name and its creation, modification and access times, served
 * through IFileTimes. The constructor stores each value as given, with no conversion of
 * DateTime.Kind, so the Utc property names hold only if callers pass UTC values.
 */
using System;

public class TimedItem : IFileTimes
    {
    public string Name
        {
        get
            {
            return this.name;
            }
        }

    public DateTime CreatedUtc
        {
        get
            {
            return this.createdUtc;
            }
        }

    public DateTime ModifiedUtc
        {
        get
            {
            return this.modifiedUtc;
            }
        }

    public DateTime AccessedUtc
        {
        get
            {
            return this.accessedUtc;
            }
        }

    public TimedItem(string name, DateTime createdUtc, DateTime modifiedUtc, DateTime accessedUtc)
        {
        this.name = name;
        this.createdUtc = createdUtc;
        this.modifiedUtc = modifiedUtc;
        this.accessedUtc = accessedUtc;
        }

    private readonly string name;

    private readonly DateTime createdUtc;

    private readonly DateTime modifiedUtc;

    private readonly DateTime accessedUtc;
    }

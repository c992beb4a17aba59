/*
 * Holds one item's descriptive fields as public mutable properties, which the constructor sets to
 * blank defaults, plus one derived check on the title.
 */
using System;
using System.Collections.Generic;

public sealed class ItemRecord
{
    /// <summary>
    /// Not set by the constructor, so it starts null; the attribute excludes it from serializers
    /// that honor it.
    /// </summary>
    [NonSerialized]
    internal string transientNote;

    public ItemRecord()
    {
        // Text starts empty, not null; the dates and Priority start null; Tags gets its own empty
        // list, so a new record reads as blank.
        Title = string.Empty;
        Author = string.Empty;
        Tags = new List<string>();
        Subtitle = string.Empty;
        Summary = string.Empty;
        Notes = string.Empty;
        Label = string.Empty;
        Code = string.Empty;
        Owner = string.Empty;
        CreatedAt = null;
        Reference = string.Empty;
        Region = string.Empty;
        Location = string.Empty;
        Comment = string.Empty;
        Category = string.Empty;
        Status = string.Empty;
        Details = LocationKind.Location0;
        DueDate = null;
        ClosedAt = null;
        Remark = string.Empty;
        Priority = null;
    }

    public bool IsTitleMissing
    {
        // True for a new record; a single-space title gives false, as only null or empty count.
        get { return string.IsNullOrEmpty(Title); }
    }

    public string Title { get; set; }

    public string Subtitle { get; set; }

    public string Author { get; set; }

    public int? Priority { get; set; }

    public List<string> Tags { get; set; }

    public string Summary { get; set; }

    public string Notes { get; set; }

    public string Label { get; set; }

    public string Code { get; set; }

    public string Owner { get; set; }

    public DateTime? CreatedAt { get; set; }

    public string Reference { get; set; }

    public string Region { get; set; }

    public string Location { get; set; }

    public string Comment { get; set; }

    public string Category { get; set; }

    public string Status { get; set; }

    public LocationKind Details { get; set; }

    public DateTime? DueDate { get; set; }

    public DateTime? ClosedAt { get; set; }

    public string Remark { get; set; }
}

/*
 * Case data records with an order, a type and a description, plus a stream-bearing subtype.
 * Comment and Source are marked to be left out of serialization.
 */
using System;
using System.IO;

public class DataItem
{
    public int SortOrder;
    public EvidenceCenter.Helpers.CaseDataItemType ItemType;
    public string Description;

    [NonSerialized]
    internal string Comment;
}

public class StreamDataItem : DataItem
{
    /// <summary>
    /// Source stream.
    /// </summary>
    public Stream Data;

    [NonSerialized]
    internal string Source;
}

/*
 * Holds export settings as public fields and keeps a growing list of text entries, added either as
 * raw strings or as a line built from an exportable entity.
 */
using Stylet;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Controls.Primitives;
using System.Collections;
using System.CodeDom;
using EvidenceCenter;

public class ExportItemList {
    public IEnumerable<EvidenceCenter.Forms.MainForm.ItemListColumnInfoBase> Columns;
    public object State;
    public int PageNumber;
    public int ErrorCode;
    public string Title;
    public string[] Tags;
    public bool IsEnabled;
    public int MaxCount;
    public int BatchSize;
    public string FileName;
    public bool IsVisible;
    public ITable Table;
    public string Summary;
    public bool IsLocked;
    public IExportableEntity Entity;
    public bool IsReadOnly;
    public string Description;
    public string[] Aliases;
    public bool IsSelected;
    public string Author;
    public string Notes;
    public bool IsDirty;
    /// <summary>
    /// The attribute keeps TraceId out of runtime serialization of this object.
    /// </summary>
    [System.NonSerialized]
    internal string TraceId;

    public int EntryCount()
    {
        return Entries.Count;
    }
    public void Add(string entry)
    {
        Entries.Add(entry);
    }
    public void Add(IExportableEntity entity)
    {
        // For example, an entity of type Ns.Item named "Box" adds "Ns.Item('Box')"; a null entity
        // throws here.
        Entries.Add(entity.GetType().FullName + "('" + entity.DisplayName + "')");
    }
    /// <summary>
    /// Readonly fixes the list reference only, so both Add methods and EntryCount share one list.
    /// </summary>
    public readonly List<string> Entries = new List<string>();
}

using EvidenceCenter.Forms.MainForm;

/// <summary>
/// Turns the cell of <paramref name="column"/> in the current row of <paramref name="list"/> into
/// report text.
/// </summary>
public delegate string ExportMarker(ExportItemList list, ItemListColumnInfoBase column);

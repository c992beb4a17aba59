namespace EvidenceCenter.Forms.MainForm
{
    /// <summary>
    /// How a grid column sizes itself: not at all (its saved width is kept), or filling the space
    /// left in the grid.
    /// </summary>
    public enum ColumnAutosizeType
    {
        None,
        Fill
    }
}

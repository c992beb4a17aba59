/*
 * Holds a sheet cell's label, pixel size, data stream, style, bounds region and parent. Setting
 * the bounds also sets the width and height from that region, and later calls to SetWidth or
 * SetHeight can make them disagree again.
 */
using System.IO;

internal class SheetCell : CellBase
{
    private string _label;
    private int _height;
    private int _width;
    private Stream _data;
    private Bounds _style;
    private GridRegion _bounds;
    private AlignmentSettings _parent;

    public string GetLabel()
    {
        return _label;
    }

    public void SetLabel(string label)
    {
        _label = label;
    }

    public int GetHeight()
    {
        return _height;
    }

    public void SetHeight(int height)
    {
        _height = height;
    }

    public int GetWidth()
    {
        return _width;
    }

    public void SetWidth(int width)
    {
        _width = width;
    }

    public Stream GetData()
    {
        return _data;
    }

    public void SetData(Stream data)
    {
        _data = data;
    }

    public Bounds GetStyle()
    {
        return _style;
    }

    public void SetStyle(Bounds style)
    {
        _style = style;
    }

    public GridRegion GetBounds()
    {
        return _bounds;
    }

    /// <summary>
    /// Bounds must not be null because they are read at once. The int cast drops the fraction, so
    /// left 2 and right 5.5 give width 4.5, stored as 4.
    /// </summary>
    public void SetBounds(GridRegion bounds)
    {
        _bounds = bounds;
        SetWidth((int)_bounds.GetWidth());
        SetHeight((int)_bounds.GetHeight());
    }

    /// <summary>
    /// Overrides CellBase and returns whatever SetParent last stored, or null.
    /// </summary>
    public override AlignmentSettings GetParent()
    {
        return _parent;
    }

    public void SetParent(AlignmentSettings parent)
    {
        _parent = parent;
    }
}

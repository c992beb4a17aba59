/// <summary>
/// Rectangle stored as four edges. The constructor takes left, top, right, bottom in that order.
/// Width and height count both edges, so left 2 and right 5 give width 4. Height is bottom minus
/// top plus one, so it is positive only when bottom is at least top; nothing checks the edges.
/// </summary>
internal class GridRegion
{
    private double _left;
    private double _bottom;
    private double _right;
    private double _top;

    public GridRegion(double left, double top, double right, double bottom)
    {
        SetLeft(left);
        SetBottom(bottom);
        SetRight(right);
        SetTop(top);
    }

    public double GetLeft()
    {
        return _left;
    }

    public void SetLeft(double left)
    {
        _left = left;
    }

    public double GetBottom()
    {
        return _bottom;
    }

    public void SetBottom(double bottom)
    {
        _bottom = bottom;
    }

    public double GetRight()
    {
        return _right;
    }

    public void SetRight(double right)
    {
        _right = right;
    }

    public double GetTop()
    {
        return _top;
    }

    public void SetTop(double top)
    {
        _top = top;
    }

    public double GetWidth()
    {
        return GetRight() - GetLeft() + 1d;
    }

    public double GetHeight()
    {
        return GetBottom() - GetTop() + 1d;
    }
}

/*
 * Enumerates the four sides of a rectangular tutorial border.
 */
namespace Base.Ui.WPF.Model.Tutorial
{
    public enum BorderSide
    {
        Left,
        Top,
        Right,
        Bottom
    }
}

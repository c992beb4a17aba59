namespace Base.Ui.WPF.ViewModel.Enums
{
    /// <summary>
    /// Where the tutorial popup sits around its target: the side first, then the position along
    /// that side. Center (the default) places it over the middle of the target with no pointer.
    /// </summary>
    public enum TutorialPopupPlacement
    {
        Center,
        TopLeft,
        TopCenter,
        TopRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
        LeftTop,
        LeftCenter,
        LeftBottom,
        RightTop,
        RightCenter,
        RightBottom
    }
}

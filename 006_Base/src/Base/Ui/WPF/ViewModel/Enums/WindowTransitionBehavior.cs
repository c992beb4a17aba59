namespace Base.Ui.WPF.ViewModel.Enums
{
    /// <summary>
    /// How the tutorial follows a step whose element lives in another window; Automatic (the
    /// default) moves the panel to that window when it is activated.
    /// </summary>
    public enum WindowTransitionBehavior
    {
        Automatic
    }
}

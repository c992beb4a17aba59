namespace Base.Ui.WPF.ViewModel.Interfaces
{
    /// <summary>
    /// The tutorial panel shown over a window; a dialog drops its panel's message subscriptions
    /// when its window closes.
    /// </summary>
    public interface ITutorialPanelViewModel
    {
        void Unsubscribe();
    }
}

namespace Base.Ui.WPF.Model.Tutorial
{
    /// <summary>
    /// The tutorial tours, in the order they are offered.
    /// </summary>
    public enum TutorialScenarioType
    {
        Home,
        Dashboard,
        AddDataSource
    }
}

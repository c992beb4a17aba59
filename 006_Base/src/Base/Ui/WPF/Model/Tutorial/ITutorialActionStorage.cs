namespace Base.Ui.WPF.Model.Tutorial
{
    /// <summary>
    /// A set of tutorial actions handed to TutorialHelper.Init: step actions by element id or
    /// scenario actions by scenario type.
    /// </summary>
    public interface ITutorialActionStorage
    {
    }
}

namespace Base.Ui.WPF.Model.Tutorial
{
    /// <summary>
    /// State the tutorial shares with the program: the case open in it. Only the Home scenario is
    /// available while no case is set.
    /// </summary>
    public class TutorialsController
    {
        public static TutorialsController Instance { get; } = new TutorialsController();

        public object CurrentCase { get; set; }
    }
}

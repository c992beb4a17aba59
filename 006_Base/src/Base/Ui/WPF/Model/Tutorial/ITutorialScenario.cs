/*
 * Describes a tutorial scenario by name key, type, availability and completion.
 */
namespace Base.Ui.WPF.Model.Tutorial
{
    public interface ITutorialScenario
    {
        string NameKey { get; set; }
        bool Passed { get; }
        bool IsAvailable { get; }
        TutorialScenarioType Type { get; }
    }
}

/*
 * Message object carrying a display name string, stored unchanged at construction, including null
 * or empty values.
 */
namespace EvidenceCenter.Ui.WPF.ViewModel.Events.Data
{
    public class MainWindowDisplayNameUpdatedEvent
    {
        public string DisplayName { get; }

        public MainWindowDisplayNameUpdatedEvent(string displayName)
        {
            DisplayName = displayName;
        }
    }
}
